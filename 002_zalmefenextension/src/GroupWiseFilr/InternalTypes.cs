/*
 * Wraps records returned by a REST client (users, file items, binders) in interface objects that
 * read fields on demand and call back into a shared Teaming instance for related data. It also
 * holds COM-visible classes that carry meeting settings between a COM caller and the JalvoNo
 * meeting types. User and TreeEntry turn string IDs into numbers and send workspace lookups
 * through Teaming. TreeFileEntry fetches its thumbnail, owner and share rights through
 * Teaming.restClient when first asked. The meeting classes copy invitees field by field between
 * the interface objects and WebExInviteeObjectForCreateMeeting. WebExMeetingEvent maps its flat
 * properties to and from a WebExMeeting, or resets them from personal preferences.
 */
using JalvoNo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Xml;

namespace GroupWiseFilr
{
    /// <summary>
    /// Adapts a FilrUser record to IUser; the Teaming reference is used only to resolve the user's
    /// workspace from WorkspaceId.
    /// </summary>
    class User : IUser
    {
        private FilrUser m_User;
        private Teaming m_Teaming;

        public User( Teaming service, FilrUser user )
        {
            m_Teaming = service;
            m_User = user;
        }

        public long Id
        {
            // An empty ID maps to 0. Any other value goes to long.Parse, so a non-numeric ID
            // throws FormatException here rather than when the user was built.
            get { return m_User.ID != "" ? long.Parse( m_User.ID ) : 0; }
        }

        public string Name
        {
            get { return m_User.Name; }
        }

        public string FirstName
        {
            get { return m_User.FirstName; }
        }

        public string MiddleName
        {
            get { return m_User.MiddleName; }
        }

        public string LastName
        {
            get { return m_User.LastName; }
        }

        public string Phone
        {
            get { return m_User.Phone; }
        }

        public string EmailAddress
        {
            get { return m_User.Email; }
        }

        public long WorkspaceId
        {
            // Same empty-to-zero rule as Id, applied to the nested workspace reference;
            // GetWorkspace and GetWorkspaceTreeEntry pass this value on unchanged, including 0.
            get { return m_User.WorkSpace.ID != "" ? long.Parse( m_User.WorkSpace.ID ) : 0; }
        }

        public long DiskSpaceQuota
        {
            get { return m_User.DiskSpaceQuota; }
        }

        public long DiskSpaceUsed
        {
            get { return m_User.DiskSpaceUsed; }
        }

        public IWorkspace GetWorkspace()
        {
            // The hard cast throws InvalidCastException if the returned entry does not implement
            // IWorkspace; GetWorkspaceTreeEntry below returns the same lookup without the cast.
            return (IWorkspace) m_Teaming.GetWorkspaceTreeEntry( WorkspaceId );
        }

        public ITreeEntry GetWorkspaceTreeEntry()
        {
            return m_Teaming.GetWorkspaceTreeEntry( WorkspaceId );
        }
    }

    /// <summary>
    /// Wraps one file item from a library listing; the Teaming instance supplies the REST client
    /// for thumbnail, owner and detail calls, and the current user id used by CanReshare.
    /// </summary>
    public class TreeFileEntry : ITreeFileEntry
    {
        protected Teaming m_Teaming;
        private FilrChildLibraryFileItem m_entry;
        /// <summary>
        /// Cached thumbnail bytes; null means no download has succeeded yet.
        /// </summary>
        private byte[] m_imageData = null;

        public TreeFileEntry( Teaming service, FilrChildLibraryFileItem entry )
        {
            m_Teaming = service;
            m_entry = entry;
        }

        public virtual string FileId
        {
            get { return m_entry.id; }
        }

        /// <summary>
        /// Returns the owning entity's id, not the file's own id (that is FileId); int.Parse throws
        /// if the owning id is not a number within int range.
        /// </summary>
        public virtual int Id
        {
            get { return int.Parse( m_entry.OwningEntity.Id ); }
        }

        public string FileName
        {
            get { return m_entry.FileName; }
        }

        public byte[] Thumbnail
        {
            get
            {
                // Lazy download. If the item has no thumbnail link, the cache stays null, so every
                // later read searches the links again and returns null.
                if (m_imageData == null)
                {
                    Link link = m_entry.Links.Find( x => x.Tag == FilrStrings.ThumbnailString );
                    if (link != null)
                        m_imageData = m_Teaming.restClient.GET_Download( link.HREF );
                }
                return m_imageData;
            }
        }

        public bool CanReshare
        {
            get
            {
                // Walks the share list and lets the first share whose recipient is the current
                // user decide; no list or no matching share gives false. long.Parse throws on a
                // non-numeric recipient ID.
                if (null != m_entry.ShareList)
                {
                    foreach (FilrShare share in m_entry.ShareList)
                    {
                        if (long.Parse( share.Recipient.ID ) == m_Teaming.m_lCurrentUserId)
                        {
                            return share.CanShare;
                        }
                    }
                }
                return false;
            }
        }

        public string Length
        {
            get { return m_entry.length; }
        }

        /// <summary>
        /// Needs two REST round trips on every read: one for the entry's details to find the
        /// creating principal, and one for that principal's user record. Nothing is cached.
        /// </summary>
        public string Owner
        {
            get
            {
                string name = "";
                try
                {
                    string id = m_entry.OwningEntity.Id;
                    id = m_Teaming.restClient.GetFolderEntryDetails( id ).Creation.Principal.ID;
                    FilrUser user = m_Teaming.restClient.GetUserDetails( id );
                    // First and last name joined by one space, e.g. "A" and "B" give "A B"; an
                    // empty first name leaves a leading space.
                    name = user.FirstName + " " + user.LastName;
                }
                catch (Exception) { }
                return name;
            }
        }

        public string ModifiedDate
        {
            get { return m_entry.Modification.Date; }
        }
    }

    /// <summary>
    /// A tree node backed either by a FilrBinder from REST or by an XmlElement. Each property
    /// checks m_Binder first and falls back to attributes of m_Node, so exactly one of the two is
    /// expected to be set.
    /// </summary>
    public class TreeEntry : ITreeEntry
    {
        protected Teaming m_Teaming;
        protected XmlElement m_Node;
        /// <summary>
        /// Local title replacement; when non-null it wins over both the binder title and the XML
        /// title attribute.
        /// </summary>
        protected string m_TitleOverride;
        protected FilrBinder m_Binder;

        /// <summary>
        /// The check is an exact, case-sensitive match on "workspace"; every other entity type,
        /// including an empty one, becomes a Folder.
        /// </summary>
        public static ITreeEntry Create( Teaming service, FilrBinder node )
        {
            if (node.EntityType == "workspace")
                return new Workspace( service, node );
            return new Folder( service, node );
        }

        /// <summary>
        /// XML mode: m_Binder stays null, so every getter reads attributes; GetAttribute returns an
        /// empty string for a missing attribute.
        /// </summary>
        public TreeEntry( Teaming teaming, XmlElement node )
        {
            m_Teaming = teaming;
            m_Node = node;
            m_TitleOverride = null;
        }

        public TreeEntry( Teaming teaming, FilrBinder node )
        {
            m_Teaming = teaming;
            m_Binder = node;
            m_TitleOverride = null;
        }

        public System.Collections.IEnumerable GetTeamMembers()
        {
            return m_Teaming.GetTeamMembers( Id );
        }

        public virtual int Id
        {
            // Both branches use int.Parse, so a missing or non-numeric id throws on every read.
            get { return m_Binder != null ? int.Parse( m_Binder.ID ) : int.Parse( m_Node.GetAttribute( "id" ) ); }
        }

        public string Title
        {
            // Setting Title only changes this object; nothing is sent to the server.
            get { return m_Binder != null ? (m_TitleOverride == null ? m_Binder.Title : m_TitleOverride) : (m_TitleOverride == null ? m_Node.GetAttribute( "title" ) : m_TitleOverride); }
            set { m_TitleOverride = value; }
        }

        public string Type
        {
            // Type and Family exist only in binder mode; XML-backed entries report the empty
            // string.
            get { return m_Binder != null ? m_Binder.EntityType : ""; }
        }

        public string Family
        {
            get { return m_Binder != null ? m_Binder.Family : ""; }
        }

        public string PermaLink
        {
            get { return m_Binder != null ? m_Binder.Permalink : m_Node.GetAttribute( "permaLink" ); }
        }

        public string Image
        {
            get { return m_Binder != null ? m_Binder.Image : m_Node.GetAttribute( "image" ); }
        }

        public bool HasChildren
        {
            get
            {
                // Starts as true so that XML mode assumes children unless the attribute says
                // otherwise.
                bool hasChildren = true;
                if (m_Binder != null)
                {
                    // In binder mode the answer is false unless a "child_binders" link exists.
                    // Only the first such link is fetched, through a GET on each read, and its
                    // list must hold at least one binder.
                    hasChildren = false;
                    foreach (Link link in m_Binder.Links)
                    {
                        if (link.Tag == "child_binders")
                        {
                            FilrBinderList binderList = FilrBinderList.ConvertToFilrBinderList( m_Teaming.restClient.GET( link.HREF ) );
                            if (binderList.Count > 0)
                            {
                                hasChildren = true;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // A missing or unparsable attribute makes TryParse fail and set the out value
                    // to false, so it is reset to true; only a valid "false" gives false.
                    if (!Boolean.TryParse( m_Node.GetAttribute( "hasChildren" ), out hasChildren ))
                        hasChildren = true;
                }
                return hasChildren;
            }
        }

        /// <summary>
        /// Asks Teaming for the tree under this node's Id, passing 1 as the second argument;
        /// derived classes may override.
        /// </summary>
        public virtual System.Collections.IEnumerable GetChildren()
        {
            return m_Teaming.GetWorkspaceTree( this.Id, 1 );
        }

        /// <summary>
        /// Creates a sub-folder and returns it, or null. XML-backed entries, a binder without the
        /// child library folder link, and any exception all give null.
        /// </summary>
        public IFolder AddChildFileFolder( string title )
        {
            Folder childFolder = null;
            if (m_Binder != null)
            {
                try
                {
                    Link link = m_Binder.Links.Find( x => x.Tag == FilrStrings.ChildLibraryFolderString );
                    if(link != null)
                    {
                            // The doubled braces are literal braces in String.Format.
                            // JavaScriptStringEncode escapes quotes and backslashes, so the title
                            // My "X" becomes {"title": "My \"X\""}.
                            string jsonString = "{{\"title\": \"{0}\"}}";
                            jsonString = String.Format( jsonString, HttpUtility.JavaScriptStringEncode( title ) );
                            FilrFolder res = FilrFolder.ConvertToFilrFolder( m_Teaming.restClient.POST( link.HREF, jsonString ) );
                            // The created folder is read back through a second lookup by its new
                            // ID; if that lookup returns a non-Folder, the cast throws and the
                            // catch turns it into null.
                            childFolder = (Folder) m_Teaming.GetWorkspaceTreeEntry( long.Parse( res.ID ) );
                    }
                }
                catch (Exception) { }
            }
            return childFolder;
        }
    }

    /// <summary>
    /// COM-facing invitee: each property forwards to the same-named member of the base type so COM
    /// callers reach the fields through the interface.
    /// </summary>
    [ComVisible(true)]
    public class WebExInviteeObjectForCreateMeetingImpl : WebExInviteeObjectForCreateMeeting, IWebExInviteeObjectForCreateMeeting
    {
        public WebExInviteeObjectForCreateMeetingImpl() : base()
        {
        }

        public string Email
        {
            get { return base.Email; }
            set { base.Email = value; }
        }

        public string DisplayName
        {
            get { return base.DisplayName; }
            set { base.DisplayName = value; }
        }

        public bool CoHost
        {
            get { return base.CoHost; }
            set { base.CoHost = value; }
        }

        public bool panelist
        {
            get { return base.panelist; }
            set { base.panelist = value; }
        }
    }

    [ComVisible(true)]
    public class ListWebExInviteeObjectForCreateMeetingClass : IListWebExInviteeObjectForCreateMeetingClass
    {
        /// <summary>
        /// Holds interface references as given; Add stores the caller's object itself, not a copy.
        /// </summary>
        private List<IWebExInviteeObjectForCreateMeeting> Participants = new List<IWebExInviteeObjectForCreateMeeting>();
        public ListWebExInviteeObjectForCreateMeetingClass() : base()
        {
            // The field initializer has just created an empty list, so this Clear has no effect on
            // a fresh instance.
            Participants.Clear();
        }
        public void Add(IWebExInviteeObjectForCreateMeeting participant)
        {
            Participants.Add(participant);
        }
        /// <summary>
        /// An index at or past Count returns null; a negative index reaches the List indexer and
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public IWebExInviteeObjectForCreateMeeting Get(int i)
        {
            if (i < Participants.Count)
                return Participants[i];
            else
                return null;
        }
        public int Count()
        {
            return Participants.Count;
        }
        public void Clear()
        {
            Participants.Clear();
        }
        /// <summary>
        /// Appends copies of the given items to whatever is already held; call Clear first to
        /// replace the contents. A null list throws on list.Count.
        /// </summary>
        public void Set(List<WebExInviteeObjectForCreateMeeting> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                WebExInviteeObjectForCreateMeeting item = list[i];
                WebExInviteeObjectForCreateMeetingImpl inv = new WebExInviteeObjectForCreateMeetingImpl();

                inv.Email = item.Email;
                inv.DisplayName = item.DisplayName;
                inv.panelist = item.panelist;
                inv.CoHost = item.CoHost;

                Add(inv);
            }
        }
        /// <summary>
        /// Builds new WebExInviteeObjectForCreateMeeting objects, so changes to the returned list
        /// do not reach the stored participants.
        /// </summary>
        public List<WebExInviteeObjectForCreateMeeting> Get()
        {
            List<WebExInviteeObjectForCreateMeeting> list = new List<WebExInviteeObjectForCreateMeeting> ();

            for (int i = 0; i < Count(); i++)
            {
                IWebExInviteeObjectForCreateMeeting item = Get(i);
                WebExInviteeObjectForCreateMeeting inv = new WebExInviteeObjectForCreateMeeting();

                inv.Email = item.Email;
                inv.DisplayName = item.DisplayName;
                inv.panelist = item.panelist;
                inv.CoHost = item.CoHost;

                list.Add( inv );
            }

            return list;
        }
    }

    /// <summary>
    /// Although this class is a List, Add(IWebExInviteeObjectForCreateMeeting) stores into the
    /// private attendees collection, and Attendees2WebEx reads only that collection; items added
    /// through the inherited List.Add are not included.
    /// </summary>
    [ComVisible(true)]
    public class WebExMeetingAttendeesImpl : List<JalvoNo.WebExInviteeObjectForCreateMeeting>, IWebExMeetingAttendees
    {
        private IListWebExInviteeObjectForCreateMeetingClass attendees = new ListWebExInviteeObjectForCreateMeetingClass();
        public WebExMeetingAttendeesImpl() : base()
        {
        }
        public void Add(IWebExInviteeObjectForCreateMeeting participant)
        {
            attendees.Add(participant);
        }
        /// <summary>
        /// Copies the four invitee fields into fresh objects, in insertion order.
        /// </summary>
        public List<WebExInviteeObjectForCreateMeeting> Attendees2WebEx()
        {
            List<WebExInviteeObjectForCreateMeeting> list = new List<WebExInviteeObjectForCreateMeeting>();
            for (int i = 0; i < attendees.Count(); i++)
            {
                IWebExInviteeObjectForCreateMeeting item = attendees.Get(i);
                WebExInviteeObjectForCreateMeeting inv = new WebExInviteeObjectForCreateMeeting();

                inv.Email = item.Email;
                inv.DisplayName = item.DisplayName;
                inv.panelist = item.panelist;
                inv.CoHost = item.CoHost;

                list.Add(inv);
            }
            return list;
        }
    }

    /// <summary>
    /// COM-visible property bag for one meeting. Get builds a WebExMeeting to send;
    /// Set(WebExMeeting) reads back a meeting result; Set(WebExPersonalPreferenceDetails) resets
    /// all fields to defaults and then applies the preferences.
    /// </summary>
    [ComVisible(true)]
    public class WebExMeetingEvent : IWebExMeetingEvent
    {
        protected string asHostEmail;
        protected string asStart;
        protected string asEnd;
        protected string asAgenda;
        protected string asTitle;
        /// <summary>
        /// Starts as an empty WebExMeetingAttendeesImpl; the setter can replace it, and a null
        /// value makes Get throw when it calls Attendees2WebEx.
        /// </summary>
        private IWebExMeetingAttendees Attendees = new WebExMeetingAttendeesImpl();
        protected string asWebLink;
        protected string asId;
        protected string asPassword;
        protected string asPhoneNumbers;
        protected string asPMRId;
        protected string asTimeZone;

        protected bool bWebExUsePersonalRoom;
        protected string asWebExTemplateId;
        protected bool bWebExHidePassword;
        protected bool bWebExWaitLobby;
        protected bool bWebExLockMeeting;
        protected long nWebExLockMeetingMinutes;
        protected bool bWebExJoinBeforeHost;
        protected int nWebExJoinBeforeHostMinutes;
        protected bool bWebExConnectAudioBeforeHost;
        protected bool bWebExAllowUnmute;
        protected bool bWebExJoinMuted;
        protected bool bWebExAutoRecording;
        protected string asWebExRecurringRule;

        public string HostEmail
        {
            get { return asHostEmail; }
            set { asHostEmail = value; }
        }
        public string Start
        {
            get { return asStart; }
            set { asStart = value; }
        }
        public string End
        {
            get { return asEnd; }
            set { asEnd = value; }
        }
        public string TimeZone
        {
            get { return asTimeZone; }
            set { asTimeZone = value; }
        }
        public string title
        {
            get { return asTitle; }
            set { asTitle = value; }
        }
        public string Agenda
        {
            get { return asAgenda; }
            set { asAgenda = value; }
        }
        public IWebExMeetingAttendees Invitees
        {
            get { return Attendees; }
            set { Attendees = value; }
        }
        public string WebLink
        {
            get { return asWebLink; }
            set { asWebLink = value; }
        }
        public string Id
        {
            get { return asId; }
            set { asId = value; }
        }
        public string PMRId
        {
            get { return asPMRId; }
            set { asPMRId = value; }
        }
        public string password
        {
            get { return asPassword; }
            set { asPassword = value; }
        }
        public string PhoneNumbers
        {
            get { return asPhoneNumbers; }
            set { asPhoneNumbers = value; }
        }

        public bool WebExUsePersonalRoom
        {
            get { return bWebExUsePersonalRoom; }
            set { bWebExUsePersonalRoom = value; }
        }
        public string WebExTemplateId
        {
            get { return asWebExTemplateId; }
            set { asWebExTemplateId = value; }
        }
        public string WebExRecurringRule
        {
            get { return asWebExRecurringRule; }
            set { asWebExRecurringRule = value; }
        }
        public bool WebExHidePassword
        {
            get { return bWebExHidePassword; }
            set { bWebExHidePassword = value; }
        }
        public bool WebExWaitLobby
        {
            get { return bWebExWaitLobby; }
            set { bWebExWaitLobby = value; }
        }
        public long WebExLockMeetingMinutes
        {
            get { return nWebExLockMeetingMinutes; }
            set { nWebExLockMeetingMinutes = value; }
        }
        public bool WebExLockMeeting
        {
            get { return bWebExLockMeeting; }
            set { bWebExLockMeeting = value; }
        }
        public bool WebExJoinBeforeHost
        {
            get { return bWebExJoinBeforeHost; }
            set { bWebExJoinBeforeHost = value; }
        }
        public int WebExJoinBeforeHostMinutes
        {
            get { return nWebExJoinBeforeHostMinutes; }
            set { nWebExJoinBeforeHostMinutes = value; }
        }
        public bool WebExConnectAudioBeforeHost
        {
            get { return bWebExConnectAudioBeforeHost; }
            set { bWebExConnectAudioBeforeHost = value; }
        }
        public bool WebExAllowUnmute
        {
            get { return bWebExAllowUnmute; }
            set { bWebExAllowUnmute = value; }
        }
        public bool WebExJoinMuted
        {
            get { return bWebExJoinMuted; }
            set { bWebExJoinMuted = value; }
        }
        public bool WebExAutoRecording
        {
            get { return bWebExAutoRecording; }
            set { bWebExAutoRecording = value; }
        }

        /// <summary>
        /// Builds a new meeting on each call; the fields of this object are only read.
        /// </summary>
        public WebExMeeting Get()
        {
            WebExMeeting meeting = new WebExMeeting();

            meeting.HostEmail = this.HostEmail;
            meeting.Start = this.Start;
            meeting.End = this.End;
            meeting.Timezone = this.TimeZone;
            meeting.Title = this.title;
            meeting.Agenda = this.Agenda;
            meeting.Invitees = this.Invitees.Attendees2WebEx();
            meeting.Recurrence = this.WebExRecurringRule;

            // The personal-room flag picks between the two ScheduledType strings that
            // Set(WebExMeeting) later compares against.
            if (this.WebExUsePersonalRoom)
            {
                meeting.ScheduledType = "personalRoomMeeting";
            }
            else
            {
                meeting.ScheduledType = "meeting";
            }
            meeting.TemplateId = this.WebExTemplateId;
            meeting.ExcludePassword = this.WebExHidePassword;

            // The lobby flag maps to "allowJoinWithLobby", otherwise "blockFromJoin"; Set reads
            // the first string back as true and anything else as false.
            if (this.WebExWaitLobby)
            {
                meeting.UnlockedMeetingJoinSecurity = "allowJoinWithLobby";
            }
            else
            {
                meeting.UnlockedMeetingJoinSecurity = "blockFromJoin";
            }
            // Lock minutes are sent only when locking is on; otherwise EnableAutomaticLock and
            // AutomaticLockMinutes keep whatever a new WebExMeeting starts with.
            if (this.bWebExLockMeeting)
            {
                meeting.EnableAutomaticLock = true;
                meeting.AutomaticLockMinutes = this.WebExLockMeetingMinutes;
            }
            meeting.EnabledJoinBeforeHost = this.WebExJoinBeforeHost;
            // With join-before-host off, the minutes and early-audio values are forced to 0 and
            // false whatever this object holds.
            if (this.WebExJoinBeforeHost)
            {
                meeting.JoinBeforeHostMinutes = this.WebExJoinBeforeHostMinutes;
                meeting.EnableConnectAudioBeforeHost = this.WebExConnectAudioBeforeHost;
            }
            else
            {
                meeting.JoinBeforeHostMinutes = 0;
                meeting.EnableConnectAudioBeforeHost = false;
            }
            // Ensures the options object exists so the two mute settings below are always written.
            if (meeting.AudioConnectionOptions == null)
            {
                meeting.AudioConnectionOptions = new WebExAudioConnectionOptions();
            }
            if (meeting.AudioConnectionOptions != null)
            {
                meeting.AudioConnectionOptions.AllowAttendeeToUnmuteSelf = this.WebExAllowUnmute;
                meeting.AudioConnectionOptions.MuteAttendeeUponEntry = this.WebExJoinMuted;
            }
            meeting.EnabledAutoRecordMeeting = this.WebExAutoRecording;

            return meeting;
        }

        /// <summary>
        /// Reads a meeting back into this object; HostEmail, Start, End, TimeZone, title, Agenda
        /// and Invitees are left unchanged.
        /// </summary>
        public void Set(JalvoNo.WebExMeeting pMeeting)
        {
            WebLink = pMeeting.WebLink;
            Id = pMeeting.MeetingNumber;

            WebExHidePassword = pMeeting.ExcludePassword;
            // When the password is excluded, the stored password is cleared instead of copied.
            if (pMeeting.ExcludePassword)
            {
                password = string.Empty;
            }
            else
            {
                password = pMeeting.Password;
            }

            WebExUsePersonalRoom = pMeeting.ScheduledType == "personalRoomMeeting";
            WebExRecurringRule = pMeeting.Recurrence;

            // The meeting's Id is kept as PMRId only for personal-room meetings; otherwise PMRId
            // is emptied.
            if (WebExUsePersonalRoom)
            {
                PMRId = pMeeting.Id;
            }
            else
            {
                PMRId = string.Empty;
            }

            WebExTemplateId = pMeeting.TemplateId;

            WebExWaitLobby = pMeeting.UnlockedMeetingJoinSecurity == "allowJoinWithLobby";
            this.bWebExLockMeeting = pMeeting.EnableAutomaticLock;
            // Minutes are zeroed when locking is off, matching the zeroing rules Get applies when
            // sending.
            this.nWebExLockMeetingMinutes = this.bWebExLockMeeting ? pMeeting.AutomaticLockMinutes : 0;

            WebExJoinBeforeHost = pMeeting.EnabledJoinBeforeHost;
            WebExJoinBeforeHostMinutes = WebExJoinBeforeHost ? pMeeting.JoinBeforeHostMinutes : 0;
            WebExConnectAudioBeforeHost = WebExJoinBeforeHost ? pMeeting.EnableConnectAudioBeforeHost : false;

            // Without audio options, the unmute and join-muted flags keep their previous values.
            if (pMeeting.AudioConnectionOptions != null)
            {
                WebExAllowUnmute = pMeeting.AudioConnectionOptions.AllowAttendeeToUnmuteSelf;
                WebExJoinMuted = pMeeting.AudioConnectionOptions.MuteAttendeeUponEntry;
            }

            WebExAutoRecording = pMeeting.EnabledAutoRecordMeeting;

            string phones;
            phones = string.Empty;
            // Call-in numbers become "Label Number" pairs joined by semicolons, e.g. two entries
            // give "L1 N1;L2 N2"; no telephony gives the empty string.
            if (pMeeting.Telephony != null && pMeeting.Telephony.CallInNumbers.Count > 0)
            {
                for (int n = 0; n < pMeeting.Telephony.CallInNumbers.Count; ++n)
                {
                    if (phones != string.Empty)
                        phones += ";";
                    phones += (pMeeting.Telephony.CallInNumbers[n].Label + " " + pMeeting.Telephony.CallInNumbers[n].CallInNumber);
                }
            }
            asPhoneNumbers = phones;
        }

        /// <summary>
        /// Resets every meeting field to its default, with personal room turned on, and then
        /// applies whatever preference sections are present.
        /// </summary>
        public void Set(WebExPersonalPreferenceDetails pPreferences)
        {
            WebLink = string.Empty;
            Id = string.Empty;
            PMRId = string.Empty;
            password = string.Empty;

            WebExUsePersonalRoom = true;
            WebExTemplateId = string.Empty;
            WebExHidePassword = false;
            WebExWaitLobby = false;
            WebExLockMeeting = false;
            WebExLockMeetingMinutes = 0;
            WebExJoinBeforeHost = false;
            WebExJoinBeforeHostMinutes = 0;
            WebExConnectAudioBeforeHost = false;

            WebExAllowUnmute = false;
            WebExJoinMuted = false;
            WebExAutoRecording = false;
            WebExRecurringRule = string.Empty;

            asPhoneNumbers = string.Empty;

            if (pPreferences.SchedulingOptions != null)
            {
                // Early-audio stays false even when join-before-host comes from the preferences.
                WebExJoinBeforeHost = pPreferences.SchedulingOptions.EnabledJoinBeforeHost;
                WebExJoinBeforeHostMinutes = pPreferences.SchedulingOptions.JoinBeforeHostMinutes;
                WebExConnectAudioBeforeHost = false;
            }
            else
            {
                WebExJoinBeforeHost = false;
                WebExJoinBeforeHostMinutes = 0;
                WebExConnectAudioBeforeHost = false;
            }

            if (pPreferences.PersonalMeetingRoom != null)
            {
                WebLink = pPreferences.PersonalMeetingRoom.PersonalMeetingRoomLink;
            }
            // Locking is turned on only when a personal meeting room exists and has auto-lock
            // enabled; otherwise the reset values stay.
            if (pPreferences.PersonalMeetingRoom != null && pPreferences.PersonalMeetingRoom.EnabledAutoLock)
            {
                this.WebExLockMeeting = true;
                this.WebExLockMeetingMinutes = pPreferences.PersonalMeetingRoom.AutoLockMinutes;
            }
            string phones;
            phones = string.Empty;
            // Unlike Set(WebExMeeting), entries here are joined by commas and include the toll
            // type, e.g. "L1 N1 T1,L2 N2 T2".
            if (pPreferences.PersonalMeetingRoom != null && pPreferences.PersonalMeetingRoom.Telephony != null && pPreferences.PersonalMeetingRoom.Telephony.CallInNumbers != null)
            {
                for (int n = 0; n < pPreferences.PersonalMeetingRoom.Telephony.CallInNumbers.Count; ++n)
                {
                    if (phones != string.Empty)
                        phones += ",";
                    phones += (pPreferences.PersonalMeetingRoom.Telephony.CallInNumbers[n].Label + " " + pPreferences.PersonalMeetingRoom.Telephony.CallInNumbers[n].CallInNumber + " " + pPreferences.PersonalMeetingRoom.Telephony.CallInNumbers[n].TollType);
                }
            }
            asPhoneNumbers = phones;
        }

    }
}
