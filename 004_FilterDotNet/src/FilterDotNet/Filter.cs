using System.Collections.Generic;
using System.IO;
using KeyViewFilter;
namespace Lorrono.API.Filter
{
    /// <summary>
    /// Filters a document (file or stream) to text through the filter engine.
    /// </summary>
    public class Filter
    {
        private KVSession m_session;
        private string m_inFile;
        private Stream m_inStream;
        private byte[] m_input;

        /// <summary>
        /// Opens a filter engine session for the licence key; throws FilterException when the
        /// engine refuses the key. The flags (process mode, headers and footers, byte order)
        /// concern the native engine's run; its session here takes none of them.
        /// </summary>
        public Filter(string license, string targetCharSet, uint flags)
            : this(Open(license), targetCharSet)
        {
        }

        internal Filter(KVSession session, string targetCharSet)
        {
            m_session = session;
            TargetCharSet = targetCharSet;
        }

        private static KVSession Open(string license)
        {
            KVSession session;
            Check(KVEngine.Init(license, out session));
            return session;
        }

        private static void Check(int rc)
        {
            if (rc != KVEngine.KVERR_Success)
                throw new FilterException((ErrorCode)rc);
        }

        public string TargetCharSet { get; private set; }
        public string SourceCharSet { get; set; }
        public string FilterDirectory { get; set; }
        public string OOPSrcFile { get; set; }
        public string TempDirectory { get; set; }
        public string XMLConfigInfo { get; set; }
        public bool NoEmbeddedObject { get; set; }
        public bool SkipEmbeddedFont { get; set; }
        public bool ShowHiddenText { get; set; }
        public bool GetAllMetadata { get; set; }
        public bool GetTaggedContent { get; set; }
        public bool FilterLogicalOrder { get; set; }
        public int PDFLogicalOrder { get; set; }
        public uint TimeOut { get; set; }
        // plain text and HTML, the formats the engine filters, carry no revision marks
        public void IncludeRevisionMark()
        {
        }

        public void SetInputSource(string inputFile)
        {
            m_inFile = inputFile;
            m_inStream = null;
            m_input = null;
        }

        public void SetInputSource(Stream inputStream)
        {
            m_inFile = null;
            m_inStream = inputStream;
            m_input = null;
        }

        // the input document's bytes, read once from the file or stream
        private byte[] Input()
        {
            if (m_input == null)
            {
                if (m_inStream != null)
                {
                    MemoryStream copy = new MemoryStream();
                    m_inStream.CopyTo(copy);
                    m_input = copy.ToArray();
                }
                else if (m_inFile != null && File.Exists(m_inFile))
                    m_input = File.ReadAllBytes(m_inFile);
                else
                    throw new FilterException(ErrorCode.KVError_InputFileNotFound);
            }
            return m_input;
        }

        public bool CanFilter()
        {
            string docClass, docFormat;
            int version;
            return m_session.GetDocInfo(Input(), out docClass, out docFormat, out version) == KVEngine.KVERR_Success;
        }

        public bool CanFilter(Stream inputStream)
        {
            if (inputStream != m_inStream)
                SetInputSource(inputStream);
            return CanFilter();
        }

        public void FilterTo(string outputFile)
        {
            byte[] text;
            Check(m_session.FilterText(Input(), TargetCharSet, out text));
            File.WriteAllBytes(outputFile, text);
        }

        public void FilterTo(Stream outputStream)
        {
            byte[] text;
            Check(m_session.FilterText(Input(), TargetCharSet, out text));
            outputStream.Write(text, 0, text.Length);
        }

        public DocFormatInfo GetDocFormatInfo()
        {
            string docClass, docFormat;
            int version;
            Check(m_session.GetDocInfo(Input(), out docClass, out docFormat, out version));
            return new DocFormatInfo { DocumentClass = docClass, DocumentFormat = docFormat, FormatVersion = version };
        }

        public List<SummaryInfoElement> GetSummaryInfo()
        {
            List<KeyValuePair<string, string>> items;
            Check(m_session.GetSummaryInfo(Input(), GetAllMetadata, out items));
            List<SummaryInfoElement> elements = new List<SummaryInfoElement>();
            foreach (KeyValuePair<string, string> item in items)
                elements.Add(new SummaryInfoElement { ElementName = item.Key, Data = item.Value, Type = SummaryInfoType.KV_String });
            return elements;
        }

        public void ShutdownFilter()
        {
            m_session = null;
            m_inStream = null;
            m_input = null;
        }
    }
}
