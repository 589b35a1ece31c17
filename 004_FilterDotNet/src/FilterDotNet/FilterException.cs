using System;
namespace Lorrono.API.Filter
{
    /// <summary>
    /// The error of a filter operation, carrying the engine's error code.
    /// </summary>
    public class FilterException : Exception
    {
        public FilterException(ErrorCode errorCode)
            : base("Filter error " + (int)errorCode + ": " + errorCode)
        {
            ErrorCode = errorCode;
        }

        /// <summary> The engine's error code. </summary>
        public ErrorCode ErrorCode { get; private set; }
    }
}
