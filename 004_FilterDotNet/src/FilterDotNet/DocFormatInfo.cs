namespace Lorrono.API.Filter
{
    /// <summary>
    /// The format information of the input document.
    /// </summary>
    public class DocFormatInfo
    {
        public string DocumentClass { get; internal set; }
        public string DocumentFormat { get; internal set; }
        public int FormatVersion { get; internal set; }
        public bool AppleDoubleEncoded { get; internal set; }
        public bool AppleSingleEncoded { get; internal set; }
        public bool Encrypted { get; internal set; }
        public bool MacBinaryEncoded { get; internal set; }
        public bool WangGDLencoded { get; internal set; }
    }
}
