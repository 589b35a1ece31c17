namespace FilrRestLib
{
    //**************************************************************************
    // FileProgressData
    //
    // The state of one upload: written by the upload thread, read by
    // FileProgress (IsDone, GetPercentage, getResult) and cancelled through it.
    //**************************************************************************
    public class FileProgressData
    {
        public volatile bool done;
        public volatile bool cancel;
        private long m_currentBytes;
        private long m_totalBytes;
        public string url;
        public string file;
        public string fileName;
        public volatile string result;
        public WebServiceClient _this;

        public long currentBytes
        {
            get { return System.Threading.Interlocked.Read(ref m_currentBytes); }
            set { System.Threading.Interlocked.Exchange(ref m_currentBytes, value); }
        }

        public long totalBytes
        {
            get { return System.Threading.Interlocked.Read(ref m_totalBytes); }
            set { System.Threading.Interlocked.Exchange(ref m_totalBytes, value); }
        }
    }
}
