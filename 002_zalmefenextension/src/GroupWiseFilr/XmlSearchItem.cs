using System;
using System.Collections;

namespace GroupWiseFilr
{
    public class XmlSearchItem : ISearchItem
    {
        /// <summary>
        /// The wrapped server entry; every property of this class and of its subclasses reads from
        /// it.
        /// </summary>
        protected JalvoNo.FilrFolderEntry m_Entry;
        /// <summary>
        /// Set only when the entry has both creation info and a creation principal, so Created
        /// returns null otherwise; m_Modified follows the same rule for modification info.
        /// </summary>
        protected Timestamp m_Created;
        protected Timestamp m_Modified;
        protected Teaming m_Teaming;
        /// <summary>
        /// Fetches the principal resource at HREF through the teaming REST client and parses the
        /// JSON reply into a user, returning its Title. It returns an empty string when the reply
        /// or the parsed user is null. Each call is one server request.
        /// </summary>
        protected string GetUserTitle(string HREF)
        {
            string sJsonResults = m_Teaming.restClient.GET(HREF);
            if (sJsonResults != null)
            {
                JalvoNo.FilrUser user = JalvoNo.FilrUser.ConvertFromJsonToFilrUser(sJsonResults);
                if (user != null)
                    return user.Title;
            }
            return "";
        }

        /// <summary>
        /// Looks up the creator and the modifier here, at construction, so building one item can
        /// cost up to two REST requests. Each Timestamp is given the entry's Name, not its Title,
        /// along with the looked-up user title.
        /// </summary>
        protected XmlSearchItem(Teaming teaming, JalvoNo.FilrFolderEntry entry)
        {
            m_Teaming = teaming;
            m_Entry = entry;
            if (entry.Creation != null && entry.Creation.Principal != null)
            {
                string name = GetUserTitle(entry.Creation.Principal.HREF);
                m_Created = new Timestamp(m_Entry.Creation.Date,	m_Entry.Name, name);
            }
            if (entry.Modification != null && entry.Modification.Principal != null)
            {
                string name = GetUserTitle(entry.Modification.Principal.HREF);
                m_Modified = new Timestamp(m_Entry.Modification.Date,  m_Entry.Name, name);
            }
        }
        /// <summary>
        /// Picks the wrapper class from DocType: "entry" gives XmlSearchEntry, "file" gives
        /// XmlSeachFile, and any other value gives the plain base class. A null DocType falls
        /// through to the default case as well, because a switch on a null string matches no
        /// constant case.
        /// </summary>
        public static ISearchItem Create (Teaming teaming, JalvoNo.FilrFolderEntry entry)
        {
            ISearchItem item = null;
            string type = entry.DocType;
            switch (type)
            {
                case "entry":
                    item = new XmlSearchEntry(teaming, entry);
                    break;
                case "file":
                    item = new XmlSeachFile(teaming, entry);
                    break;
                default:
                    item = new XmlSearchItem(teaming, entry);
                    break;
            }
            return item;
        }


        /// <summary>
        /// When OwningEntity is present, its Id takes precedence over the entry's own ID. TryParse
        /// leaves 0 on a null or non-numeric string, so "42" yields 42 and "abc" yields 0.
        /// </summary>
        public long Id
        {
            get
            {
                if (m_Entry.OwningEntity != null)
                {
                    long l = 0;
                    long.TryParse(m_Entry.OwningEntity.Id, out l);
                    return l;
                }

                long ll = 0;
                long.TryParse(m_Entry.ID, out ll);
                return ll;
            }
        }
        /// <summary>
        /// Returns 0 both when there is no parent binder and when its ID does not parse as a long.
        /// </summary>
        public long BinderId
        {
            get
            {
                long l = 0;
                if (m_Entry.ParentBinder != null)
                {
                    long.TryParse(m_Entry.ParentBinder.ID, out l);
                }
                return l;
            }
        }
        /// <summary>
        /// Returns an empty string rather than null when the entry has no definition.
        /// </summary>
        public string DefinitionId
        {
            get
            {
                if (m_Entry.Definition != null)
                    return m_Entry.Definition.ID;
                return "";
            }
        }
        public string Title
        {
            get{ return m_Entry.Title;}
        }
        /// <summary>
        /// Can be null; see the constructor for when the timestamp is built.
        /// </summary>
        public ITimestamp Created
        {
            get { return m_Created; }
        }
        public ITimestamp Modified
        {
            get { return m_Modified; }
        }
        public string FolderPath
        {
            get
            {
                if (m_Entry.ParentBinder != null)
                    return m_Entry.ParentBinder.Path;
                return "";
            }
        }


    }
    /// <summary>
    /// Search hit whose DocType is "entry"; it adds document number, level and permalink to the
    /// shared item data.
    /// </summary>
    public class XmlSearchEntry : XmlSearchItem, ISearchEntry
    {
        internal XmlSearchEntry(Teaming teaming, JalvoNo.FilrFolderEntry entry) : base(teaming, entry)
        {
        }
        public string DocNumber
        {
            get { return m_Entry.DocNumber; }
        }
        /// <summary>
        /// Returns 0 when DocLevel is null, empty or not an integer, because int.TryParse fails on
        /// all of these.
        /// </summary>
        public int DocLevel
        {
            get
            {
                int level = 0;
                int.TryParse(m_Entry.DocLevel, out level);
                return level;
            }
        }
        public string Url
        {
            get{ return m_Entry.Permalink; }
        }

    }
    /// <summary>
    /// Search hit whose DocType is "file". Here the entry's Name is the file name, and its ID is
    /// exposed as FileId, separately from the inherited numeric Id.
    /// </summary>
    public class XmlSeachFile : XmlSearchItem, ISearchFile
    {
        internal XmlSeachFile(Teaming teaming, JalvoNo.FilrFolderEntry entry) : base(teaming, entry)
        {
        }
        /// <summary>
        /// Hides the inherited Title with the file name. The base property is not virtual, so a
        /// caller holding an XmlSearchItem-typed reference still gets the entry title.
        /// </summary>
        public new string Title
        {
            get { return this.FileName; }
        }

        public string FileId
        {
            get { return m_Entry.ID; }
        }

        public string FileName
        {
            get { return m_Entry.Name; }
        }

        /// <summary>
        /// Uses base.Title to reach the entry title that the new Title above hides.
        /// </summary>
        public string EntryTitle
        {
            get { return base.Title;}
        }
    }
    /// <summary>
    /// One page of search results: the server's list plus an ISearchItem built for each entry in
    /// it.
    /// </summary>
    public class XmlSearchResults : ISearchResults
    {
        protected Teaming m_Teaming;
        JalvoNo.FilrFolderEntryList m_EntryList;
        System.Collections.Generic.List <ISearchItem> m_Items;
        protected int m_RawCount;
        /// <summary>
        /// Builds all items eagerly through XmlSearchItem.Create, so constructing the results
        /// triggers the per-item user lookups. A null FolderEntryList leaves the list empty, and
        /// Count is then 0.
        /// </summary>
        public XmlSearchResults(Teaming teaming, JalvoNo.FilrFolderEntryList entryList)
        {
            m_Teaming = teaming;
            m_Items = new System.Collections.Generic.List<ISearchItem>();
            m_EntryList = entryList;
            if (entryList.FolderEntryList != null)
            {
                foreach (JalvoNo.FilrFolderEntry entry in entryList.FolderEntryList)
                {
                    m_Items.Add(XmlSearchItem.Create(teaming, entry));
                }
            }
        }
        /// <summary>
        /// Total is the server's overall hit count, while Count is the number held in this page.
        /// For example, Total 120 with Offset 40 and Count 20 means items 40–59 of 120.
        /// </summary>
        public int Total
        {
            get { return m_EntryList.Total; }
        }
        public int Count
        {
            get{return m_Items.Count; }
        }

        public int Offset
        {
            get { return m_EntryList.First; }
        }

        /// <summary>
        /// Nothing in this class assigns it, so it stays 0 unless a caller sets it.
        /// </summary>
        public int RawCount
        {
            get { return m_RawCount; }
            set { m_RawCount = value; }
        }
        /// <summary>
        /// Indexes the item list directly; an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ISearchItem Item(int index)
        {
            return m_Items[index];
        }
    }
    class UserBrief : IUserBrief
    {
        protected Teaming m_Teaming;
        protected JalvoNo.FilrUserBrief m_Brief;
        public UserBrief(Teaming service, JalvoNo.FilrUserBrief brief)
        {
            m_Teaming = service;
            m_Brief = brief;
        }
        public string Title
        {
            get { return m_Brief.Title; }
        }
        /// <summary>
        /// Returns the same value as Email below; both properties read the brief's Email.
        /// </summary>
        public string email
        {
            get { return m_Brief.Email; }
        }
        public string Email
        {
            get { return m_Brief.Email; }
        }
        public string PermaLink
        {
            get { return m_Brief.Permalink; }
        }
    }
    class Team : ITeam
    {
        Teaming m_Teaming;
        JalvoNo.FilrBinder m_Brief;
        public Team(Teaming service, JalvoNo.FilrBinder brief)
        {
            m_Teaming = service;
            m_Brief = brief;
        }
        public string Title
        {
            get { return m_Brief.Title; }
        }
        /// <summary>
        /// Maps an empty ID to 0. Any other value goes through long.Parse, which throws on a null
        /// or non-numeric string.
        /// </summary>
        public long BinderId
        {
            get { return (m_Brief.ID == "") ? 0 : long.Parse(m_Brief.ID); }
        }
        public IEnumerable GetMembers()
        {
            return m_Teaming.GetTeamMembers(BinderId);
        }
        /// <summary>
        /// Casts the tree entry returned for this team's binder. A null result stays null, while a
        /// non-workspace entry throws InvalidCastException.
        /// </summary>
        public IWorkspace GetWorkspace()
        {
            return (IWorkspace)m_Teaming.GetWorkspaceTreeEntry(BinderId);
        }

        public ITreeEntry GetWorkspaceTreeEntry()
        {
            return m_Teaming.GetWorkspaceTreeEntry(BinderId);
        }
    }
    /// <summary>
    /// Wraps one reply and keeps the web service client so that GetCreator can resolve the author's
    /// name on demand.
    /// </summary>
    class VibeComment : IVibeComment
    {
        FilrRestLib.WebServiceClient m_TeamWorks;
        JalvoNo.TeamWorksReply	m_Comment;
        public VibeComment(FilrRestLib.WebServiceClient service, JalvoNo.TeamWorksReply comment)
        {
            m_TeamWorks = service;
            m_Comment = comment;
        }
        public string Body {
            get {
                return m_Comment.Body.Text;
            }
        }
        public string Title {
            get {
                return m_Comment.Title;
            }
        }
        /// <summary>
        /// Same parsing rule as Team.BinderId: empty gives 0, and anything else must parse as a
        /// long or long.Parse throws.
        /// </summary>
        public long CommentCount {
            get {
                return (m_Comment.CommentCount == "") ? 0 : long.Parse (m_Comment.CommentCount);
            }
        }
        public long Id {
            get {
                return (m_Comment.ID == "") ? 0 : long.Parse (m_Comment.ID);        
            }
        }
        public long topicId {
            get {
                return (m_Comment.TopicId.ID == "") ? 0 : long.Parse(m_Comment.TopicId.ID);
            }
        }

        /// <summary>
        /// Returns null when the creation principal ID is empty. Otherwise it makes one
        /// GetUserDetails call and joins first and last name with a space, so "Ann" and "Lee" give
        /// "Ann Lee". No exception is caught here, so lookup failures reach the caller.
        /// </summary>
        public string GetCreator()
        {
            string creator = null;
            string principal_id = "";
            if (m_Comment.creation_info.Principal.ID != "")
            {
                principal_id = m_Comment.creation_info.Principal.ID;
                JalvoNo.FilrUser user = m_TeamWorks.GetUserDetails(principal_id);

                creator = user.FirstName + " " + user.LastName;
            }
            return creator;
        }
        /// <summary>
        /// Converts the creation date to local time (an Unspecified-kind value is treated as UTC by
        /// ToLocalTime) and formats it as the culture's long date, a comma, then the long time. Any
        /// exception leaves the empty string.
        /// </summary>
        public string Create
        {
          get {
                string date = "";
                try
                {
                    DateTime dateTimeUtc = m_Comment.creation_info.Date;
                    DateTime dateTimeLocal = dateTimeUtc.ToLocalTime();
                    date = dateTimeLocal.ToLongDateString();
                    date = date + ", " + dateTimeLocal.ToLongTimeString();

                }
                catch (Exception)
                {
                }
                return date;
            }
        }
    }
    /// <summary>
    /// Display wrapper for a folder entry that resolves user names, dates, comments and
    /// parent-folder details through the REST client. Almost every member catches its own
    /// exceptions and returns null instead.
    /// </summary>
    public class GWFilrFolderEntry : IGWFilrFolderEntry {

        /// <summary>
        /// These three fields are filled together by a single GetFolderDetails call. Null means not
        /// yet fetched, a failed fetch or a null server value, so the next getter that sees null
        /// requests the folder again.
        /// </summary>
        private string m_asFolderPath = null;
        private string m_asFolderPermalink = null;
        private string m_asFolderName = null;

        protected JalvoNo.FilrFolderEntry					m_ffe;
        protected FilrRestLib.WebServiceClient						m_restClient;

        public GWFilrFolderEntry (JalvoNo.FilrFolderEntry ffe, FilrRestLib.WebServiceClient restClient)
        {
            m_ffe = ffe;
            m_restClient = restClient;
        }


        /// <summary>
        /// Returns null on any failure, including missing creation info or a failed user lookup. A
        /// successful result is "First Last".
        /// </summary>
        public string CreatedBy ()
        {
            string creator = null;
            try
            {
                string principal_id = m_ffe.Creation.Principal.ID;
                JalvoNo.FilrUser user = m_restClient.GetUserDetails(principal_id);

                creator = user.FirstName + " " + user.LastName;
            }
            catch (Exception)
            {
            }
            return creator;
        }

        public string ModifiedBy()
        {
            string creator = null;
            try
            {
                string principal_id = m_ffe.Modification.Principal.ID;
                JalvoNo.FilrUser user = m_restClient.GetUserDetails(principal_id);
                creator = user.FirstName + " " + user.LastName;
            }
            catch (Exception)
            {
            }
            return creator;
        }
        /// <summary>
        /// Same formatting as VibeComment.Create, but a failure returns null rather than an empty
        /// string.
        /// </summary>
        public string CreatedDate()
        {
            string date = null;
            try
            {
                DateTime dateTimeUtc = m_ffe.Creation.Date;
                DateTime dateTimeLocal = dateTimeUtc.ToLocalTime();
                date = dateTimeLocal.ToLongDateString();
                date = date + ", " + dateTimeLocal.ToLongTimeString();

            }
            catch (Exception)
            {
            }
            return date;
        }
        public string ModifiedDate()
        {
            string date = null;
            try
            {
                DateTime dateTimeUtc = m_ffe.Modification.Date;
                DateTime dateTimeLocal = dateTimeUtc.ToLocalTime();
                date = dateTimeLocal.ToLongDateString();
                date = date + ", " + dateTimeLocal.ToLongTimeString();

            }
            catch (Exception)
            {
            }
            return date;
        }

        /// <summary>
        /// Returns the entry's permalink, or null if reading it throws.
        /// </summary>
        public string GetPermalink()
        {
            string sPermalink = null;
            try
            {
                sPermalink = m_ffe.Permalink;
            }
            catch (Exception)
            {
            }
            return sPermalink;
        }

        /// <summary>
        /// Fetches the reply list for this entry's ID. A failed fetch leaves twre null, so the
        /// result is an empty list. Each reply is wrapped with the same REST client, which its
        /// GetCreator later uses.
        /// </summary>
        public IEnumerable GetComments()
        {
            ArrayList alComments = new ArrayList ();

            JalvoNo.TeamWorksReplyEntity twre = null;
            try
            {
                string fileEntryID = m_ffe.ID;

                twre = m_restClient.TeamWorksGetEntryCommentList(fileEntryID);
            }
            catch (Exception)
            {
            }

            if (twre != null)
            {
                foreach (JalvoNo.TeamWorksReply comment in twre.Entity)
                {
                    alComments.Add (new VibeComment(m_restClient, comment));
                }
            }
            return alComments;
        }

        /// <summary>
        /// Fills all three cached folder fields from one request. Calling this first lets
        /// GetFolderPermalink and GetFolderName answer from cache, as long as their values came
        /// back non-null.
        /// </summary>
        public string GetFolderPath ()
        {
            if (m_asFolderPath == null)
            {
                JalvoNo.FilrFolder folder = null;
                try
                {
                    //get the folder details from the folder get
                    string dirID = m_ffe.ParentBinder.ID;
                    folder = m_restClient.GetFolderDetails(dirID);
                    m_asFolderPermalink = folder.Permalink;
                    m_asFolderPath = folder.Path;
                    m_asFolderName = folder.Title;
                }
                catch (Exception)
                {
                }

            }
            return m_asFolderPath;
        }

        /// <summary>
        /// Shares the cache with GetFolderPath and GetFolderName; any of the three can trigger the
        /// single fetch.
        /// </summary>
        public string GetFolderPermalink()
        {
            if (m_asFolderPermalink == null)
            {
                JalvoNo.FilrFolder folder = null;
                try
                {
                    //get the folder details from the folder get
                    string dirID = m_ffe.ParentBinder.ID;
                    folder = m_restClient.GetFolderDetails(dirID);
                    m_asFolderPermalink = folder.Permalink;
                    m_asFolderPath = folder.Path;
                    m_asFolderName = folder.Title;
                }
                catch (Exception)
                {
                }
            }
            return m_asFolderPermalink;
        }
        public string GetFolderName()
        {
            if (m_asFolderName == null)
            {
                JalvoNo.FilrFolder folder = null;
                try
                {
                    //get the folder details from the folder get
                    string dirID = m_ffe.ParentBinder.ID;
                    folder = m_restClient.GetFolderDetails(dirID);
                    m_asFolderPermalink = folder.Permalink;
                    m_asFolderPath = folder.Path;
                    m_asFolderName = folder.Title;
                }
                catch (Exception)
                {
                }
            }
            return m_asFolderName;
        }
    }
    /// <summary>
    /// Read-only view over a transfer's progress data, except for Cancel, which writes to the same
    /// shared data object.
    /// </summary>
    public class FileProgress : IFileProgress
    {
        protected FilrRestLib.FileProgressData m_data;
        public FileProgress(FilrRestLib.FileProgressData data)
        {
            m_data = data;
        }
        public bool IsDone()
        {
            return m_data.done;
        }
        /// <summary>
        /// Uses integer percentage, so 512 of 2048 bytes gives 25 and 2047 of 2048 gives 99. It
        /// returns 0 when totalBytes is not positive, avoiding a division by zero before the size
        /// is known.
        /// </summary>
        public long GetPercentage()
        {
            if (m_data.totalBytes > 0)
                return (m_data.currentBytes * 100) / m_data.totalBytes;
            return 0;
        }
        /// <summary>
        /// Only sets the flag on the shared progress data; this class takes no other action on
        /// cancellation.
        /// </summary>
        public void Cancel()
        {
            m_data.cancel = true;
        }
        /// <summary>
        /// Converts the finished transfer's result text into an attached file, returning null when
        /// the result is null or empty, or when parsing yields no entry.
        /// </summary>
        public IAttachedFile getResult()
        {
            AttachedFile file = null;
            try {
                if (!String.IsNullOrEmpty(m_data.result))
                {
					JalvoNo.FilrFolderEntry fileEntry = null;
					// A result containing "mail_link" is parsed as an email attachment and
					// converted to a folder entry; any other result is parsed directly as a folder
					// entry.
					if (m_data.result.Contains("mail_link"))
					{
						fileEntry = JalvoNo.FilrEmailAttachment.ConvertToFilrFolderEntry(m_data.result);
					}
					else
						fileEntry = JalvoNo.FilrFolderEntry.ConvertToFilrFolderEntry(m_data.result);
					
                    // Passed as the name part of both timestamps, so they carry only a date, with
                    // empty name and user strings.
                    string id = "";
                    if (fileEntry != null)
                    {
                        file = new AttachedFile();
                        file._FileId = fileEntry.ID;
                        // The file name comes from the progress data, not from the parsed entry.
                        file._FileName = m_data.fileName;
                        file._Modified = new Timestamp(fileEntry.Modification.Date, id, "");
                        file._Created = new Timestamp(fileEntry.Creation.Date, id, "");
                        // long.Parse throws on a missing or non-numeric owning-entity id; the
                        // catch below turns that, or a missing Creation/Modification, into a null
                        // result.
                        file._Id = long.Parse(fileEntry.OwningEntity.Id);
                        file._Href = fileEntry.FileDownloadURL;
                    }
                }
            }catch (Exception) {
                file = null;
            }
            return file;
        }
    }
}
