namespace Lorrono.API.Filter
{
    /// <summary>
    /// One element of the summary information (metadata) of the input document.
    /// </summary>
    public class SummaryInfoElement
    {
        public string ElementName { get; internal set; }
        public string Data { get; internal set; }
        public SummaryInfoType Type { get; internal set; }
    }
}
