/*
 * Holds the outcome of an upload as a plain record. Folder.AddFileEntry2 fills the public
 * underscore fields through an object initializer, and the IAttachedFile properties expose them
 * read-only.
 */
using JalvoNo;


namespace GroupWiseFilr
{
    public class AttachedFile : IAttachedFile {
        public string _FileId;
        public string _FileName;
        public long _Id;
        public Timestamp _Created;
        public Timestamp _Modified;
        /// <summary>
        /// Stays null unless a thumbnail was requested and the uploaded entry had a thumbnail link.
        /// </summary>
        public byte[] _Thumbnail;
        public string _Href;

        public string FileId { get { return _FileId; } }
        public string FileName { get { return _FileName; } }
        public long Id { get { return _Id; } }
        public ITimestamp Modified { get { return _Modified; } }
        public ITimestamp Created { get { return _Created; } }
        public byte[] Thumbnail { get { return _Thumbnail; } }
        public string Href { get { return _Href; } }

    } // End of class AttachedFile : IAttachedFile
}
