namespace Lorrono.API.Filter
{
    /// <summary> Specifies the type of summary information. See
    /// <see cref="Lorrono.API.Filter.SummaryInfoElement"/></summary>
    public enum SummaryInfoType
    {
        // Summary info type public constants copied from kv_dyn.h

        /// <summary> String type </summary>
        KV_String = 1,

        /// <summary> Int 4 type </summary>
        KV_Int4 = 2,

        /// <summary> Date time type </summary>
        KV_DateTime = 3,

        /// <summary> ClipBoard type </summary>
        KV_ClipBoard = 4,

        /// <summary> Bool type </summary>
        KV_Bool = 5,

        /// <summary> Unicode type </summary>
        KV_Unicode = 6,

        /// <summary> IEEE 8-byte type </summary>
        KV_IEEE8 = 7,

        /// <summary> Unknown type </summary>
        KV_Other = 8
    };
}
