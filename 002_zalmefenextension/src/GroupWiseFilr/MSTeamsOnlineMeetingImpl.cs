/*
 * Wraps a Teams online-meeting record for COM clients, passing most scalar properties straight
 * through to the inherited base fields. Nested objects are returned as freshly built interface
 * objects and written back field by field. The explicit interface members, in contrast, hand out
 * the base-typed objects themselves. Passcode, meeting-id and lobby-scope settings are flattened
 * into top-level properties that create their settings object on first use. Set copies a base
 * meeting in and flattens its dial-in numbers into two local strings, and Get builds a new base
 * meeting from a subset of fields. A second class keeps default meeting options, each paired with
 * a lock flag.
 */
using System.IO;
using System.Net.WebSockets;
using System.ServiceModel;
using System.Web.Services;
using System.Web.Services.Protocols;

using JalvoNo;



using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    /// <summary>
    /// Microsoft teams related meeting stuff start
    /// </summary>
    [ComVisible(true)]
    public class MSTeamsOnlineMeetingImpl : MSTeamsOnlineMeeting, IMSTeamsOnlineMeeting
    {
        /// <summary>
        /// Filled only by Set: toll-free numbers joined by commas, then toll numbers joined by
        /// semicolons. It lives in this class, not in the base, so Get does not carry it over.
        /// </summary>
        private string m_asPhoneNumbers;
        /// <summary>
        /// Taken from the source's audio-conferencing ConferenceId in Set, and left unchanged when
        /// the source has no audio-conferencing object.
        /// </summary>
        private string m_asPhoneConferenceId;
             

        /// <summary>
        /// Nested settings objects start as the base constructor leaves them. The
        /// JoinMeetingIdSettings* and LobbyBypassSettingsScope accessors create theirs on demand,
        /// but the other nested accessors expect theirs to exist already.
        /// </summary>
        public MSTeamsOnlineMeetingImpl() : base()             
        {
          
        }

        /// <summary>
        /// This and the other scalar properties down to VideoTeleconferenceId read and write the
        /// matching base member with no conversion or validation.
        /// </summary>
        public string AllowedPresenters
        {
            get
            {
                return base.AllowedPresenters;
            }
            set
            {
                base.AllowedPresenters = value;
            }
        }

        public bool AllowAttendeeToEnableCamera
        {
            get
            {
                return base.AllowAttendeeToEnableCamera;
            }
            set
            {
                base.AllowAttendeeToEnableCamera = value;
            }
        }

        public bool AllowAttendeeToEnableMic
        {
            get
            {
                return base.AllowAttendeeToEnableMic;
            }
            set
            {
                base.AllowAttendeeToEnableMic = value;
            }
        }

        public bool AllowParticipantsToChangeName
        {
            get
            {
                return base.AllowParticipantsToChangeName;
            }
            set
            {
                base.AllowParticipantsToChangeName = value;
            }
        }

        public string AllowMeetingChat
        {
            get
            {
                return base.AllowMeetingChat;
            }
            set
            {
                base.AllowMeetingChat = value;
            }
        }

        public bool AllowTeamworkReactions
        {
            get
            {
                return base.AllowTeamworkReactions;
            }
            set
            {
                base.AllowTeamworkReactions = value;
            }
        }

        /// <summary>
        /// The stream reference itself is passed through, so the caller and this meeting share one
        /// stream and its read position.
        /// </summary>
        public Stream AttendeeReport
        {
            get
            {
                return base.AttendeeReport;
            }
            set
            {
                base.AttendeeReport = value;
            }
        }

        /// <summary>
        /// Each read builds a new wrapper from base.AudioConferencing, so edits to the returned
        /// object do not reach this meeting. A null base.AudioConferencing makes the getter throw
        /// NullReferenceException.
        /// </summary>
        public IMSTeamsAudioConferencing AudioConferencing
        {
            get
            {
                return new MSTeamsAudioConferencingImpl()
                {
                    ConferenceId = base.AudioConferencing.ConferenceId,
                    DialinUrl = base.AudioConferencing.DialinUrl,
                    TollFreeNumbers = base.AudioConferencing.TollFreeNumbers,
                    TollNumbers = base.AudioConferencing.TollNumbers,
                };
            }
            set
            {
                // The base object is replaced with a new one before the four fields are copied, so
                // any earlier audio-conferencing object is dropped. The value must be non-null.
                base.AudioConferencing = new MSTeamsAudioConferencing();
                base.AudioConferencing.ConferenceId = value.ConferenceId;
                base.AudioConferencing.DialinUrl = value.DialinUrl;
                base.AudioConferencing.TollFreeNumbers = value.TollFreeNumbers;
                base.AudioConferencing.TollNumbers = value.TollNumbers;
            }
        }

        public IMSTeamsBroadcastMeetingSettings BroadcastSettings
        {
            get
            {
                // Captions is cast to the interface type, so the getter throws
                // InvalidCastException if the stored captions object does not implement it.
                return new MSTeamsBroadcastMeetingSettingsImpl()
                {
                    AllowedAudience = base.BroadcastSettings.AllowedAudience,
                    Captions = (IMSTeamsBroadcastMeetingCaptionSettings)base.BroadcastSettings.Captions,
                    IsRecordingEnabled = base.BroadcastSettings.IsRecordingEnabled,
                    IsAttendeeReportEnabled = base.BroadcastSettings.IsAttendeeReportEnabled,
                    IsQuestionAndAnswerEnabled = base.BroadcastSettings.IsQuestionAndAnswerEnabled,
                    IsVideoOnDemandEnabled = base.BroadcastSettings.IsVideoOnDemandEnabled
                };
            }
            set
            {
                // Unlike the audio and chat setters, this writes into the existing
                // base.BroadcastSettings rather than replacing it, so that object must already
                // exist.
                base.BroadcastSettings.AllowedAudience = value.AllowedAudience;
                base.BroadcastSettings.Captions = value.Captions;
                base.BroadcastSettings.IsRecordingEnabled = value.IsRecordingEnabled;
                base.BroadcastSettings.IsAttendeeReportEnabled = value.IsAttendeeReportEnabled;
                base.BroadcastSettings.IsQuestionAndAnswerEnabled = value.IsQuestionAndAnswerEnabled;
                base.BroadcastSettings.IsVideoOnDemandEnabled = value.IsVideoOnDemandEnabled;
            }
        }

        public IMSTeamsChatInfo ChatInfo
        {
            get
            {
                // Returns a detached copy of the three chat identifiers. Writing to it does not
                // change this meeting; assign it back through the setter for that.
                return new MSTeamsChatInfoImpl()
                {
                    MessageId = base.ChatInfo.MessageId,
                    ReplyChainMessageId = base.ChatInfo.ReplyChainMessageId,
                    ThreadId = base.ChatInfo.ThreadId
                };
            }

            set
            {
                // Replaces the stored chat info with a new object before copying, so fields
                // outside these three are not kept from the old one.
                base.ChatInfo = new MSTeamsChatInfo();
                base.ChatInfo.MessageId = value.MessageId;
                base.ChatInfo.ReplyChainMessageId = value.ReplyChainMessageId;
                base.ChatInfo.ThreadId = value.ThreadId;
            }
        }

        public string CreationDateTime
        {
            get
            {
                return base.CreationDateTime;
            }
            set
            {
                base.CreationDateTime = value;
            }
        }

        public string EndDateTime
        {
            get
            {
                return base.EndDateTime;
            }
            set
            {
                base.EndDateTime = value;
            }
        }

        public string Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }

        public bool IsBroadcast
        {
            get
            {
                return base.IsBroadcast;
            }

            set
            {
                base.IsBroadcast = value;
            }
        }

        public bool isEntryExitAnnounced
        {
            get
            {
                return base.isEntryExitAnnounced;
            }

            set
            {
                base.isEntryExitAnnounced = value;
            }
        }

        public IMSTeamsMeetingEventItemBody JoinInformation
        {
            get
            {
                // Builds a detached copy of the join-information body from the base object, which
                // must be non-null.
                return new MSTeamsMeetingEventItemBodyImpl()
                {
                    Content = base.JoinInformation.Content,
                    ContentType = base.JoinInformation.ContentType
                };
            }

            set
            {
                // Writes into the existing base.JoinInformation object, so it must already exist;
                // the object itself is not replaced.
                base.JoinInformation.Content = value.Content;
                base.JoinInformation.ContentType = value.ContentType;
            }
        }

        public string JoinWebUrl
        {
            get
            {
                return base.JoinWebUrl;
            }
            set
            {
                base.JoinWebUrl = value;
            }
        }

        public IMSTeamsLobbyBypassSettings LobbyBypassSettings
        {
            get
            {
                // Both directions are plain casts, not copies, so the caller gets the same
                // settings object this meeting holds.
                return (IMSTeamsLobbyBypassSettings)base.LobbyBypassSettings;
            }
            set
            {
                // The value must actually be an MSTeamsLobbyBypassSettings instance; any other
                // implementation of the interface causes an InvalidCastException.
                base.LobbyBypassSettings = (MSTeamsLobbyBypassSettings)value;
            }
        }

        public IMSTeamsMeetingParticipants Participants
        {
            get
            {
                // Copies participants into a new wrapper. Base.Participants and its Organizer and
                // Organizer.Identity must be non-null.
                MSTeamsMeetingParticipantsImpl obj = new MSTeamsMeetingParticipantsImpl();
                obj.Attendees.Set( base.Participants.Attendees ); // deep copy
                obj.Organizer.Identity.Set(base.Participants.Organizer.Identity); // deep copy
                obj.Organizer.Upn = base.Participants.Organizer.Upn;
                obj.Organizer.Role = base.Participants.Organizer.Role;

                return obj;
            }
            set
            {
                // The new participants container must supply an Organizer of its own, because Upn
                // and Role are written into it right after creation.
                base.Participants = new MSTeamsMeetingParticipants();
                base.Participants.Attendees = value.Attendees.Get(); // deep copy
                base.Participants.Organizer.Identity = value.Organizer.Identity.Get(); // deep copy
                base.Participants.Organizer.Upn = value.Organizer.Upn;
                base.Participants.Organizer.Role = value.Organizer.Role;
            }
        }

        public bool RecordAutomatically
        {
            get
            {
                return base.RecordAutomatically;
            }
            set
            {
                base.RecordAutomatically = value;
            }
        }

        public string StartDateTime
        {
            get
            {
                return base.StartDateTime;
            }
            set
            {
                base.StartDateTime = value;
            }
        }

        public string Subject
        {
            get
            {
                return base.Subject;
            }
            set
            {
                base.Subject = value;
            }
        }

        public string VideoTeleconferenceId
        {
            get
            {
                return base.VideoTeleconferenceId;
            }
            set
            {
                base.VideoTeleconferenceId = value;
            }
        }

        /// <summary>
        /// Even the getter creates an empty JoinMeetingIdSettings when none exists. A read
        /// therefore changes state, and base.JoinMeetingIdSettings is never null afterwards.
        /// </summary>
        public bool JoinMeetingIdSettingsIsPasscodeRequired
        {
            get
            {
                if (base.JoinMeetingIdSettings == null)
                {
                    base.JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings();
                }
                return base.JoinMeetingIdSettings.IsPasscodeRequired;
            }
            set
            {
                if (base.JoinMeetingIdSettings == null)
                {
                    base.JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings();
                }
                base.JoinMeetingIdSettings.IsPasscodeRequired = value;
            }
        }

        /// <summary>
        /// Same lazy creation as the passcode flag, so the three flattened join settings always
        /// share one settings object.
        /// </summary>
        public string JoinMeetingIdSettingsJoinMeetingId
        {
            get
            {
                if (base.JoinMeetingIdSettings == null)
                {
                    base.JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings();
                }
                return base.JoinMeetingIdSettings.JoinMeetingId;
            }
            set
            {
                if (base.JoinMeetingIdSettings == null)
                {
                    base.JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings();
                }
                base.JoinMeetingIdSettings.JoinMeetingId = value;
            }
        }

        /// <summary>
        /// Reading the passcode through here also creates the settings object if it is missing.
        /// </summary>
        public string JoinMeetingIdSettingsPasscode
        {
            get
            {
                if (base.JoinMeetingIdSettings == null)
                {
                    base.JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings();
                }
                return base.JoinMeetingIdSettings.Passcode;
            }
            set
            {
                if (base.JoinMeetingIdSettings == null)
                {
                    base.JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings();
                }
                base.JoinMeetingIdSettings.Passcode = value;
            }
        }

        /// <summary>
        /// Maps the scope text to the lobbyBypassScope enum. The match is exact and case-sensitive,
        /// so "Everyone", null or an empty string all yield unknownFutureValue.
        /// </summary>
        public lobbyBypassScope LobbyBypassSettingsScope
        {
            get
            {
                // Creating the settings object here means that reading the scope of a meeting with
                // no lobby settings leaves a new, empty settings object behind.
                if (base.LobbyBypassSettings == null)
                {
                    base.LobbyBypassSettings = new MSTeamsLobbyBypassSettings();
                }

                switch (base.LobbyBypassSettings.Scope)
                {
                    case "organizer":
                        return lobbyBypassScope.organizer;
                    case "organization":
                        return lobbyBypassScope.organization;
                    case "organizationAndFederated":
                        return lobbyBypassScope.organizationAndFederated;
                    case "invited":
                        return lobbyBypassScope.invited;
                    case "organizationExcludingGuests":
                        return lobbyBypassScope.organizationExcludingGuests;
                    case "everyone":
                        return lobbyBypassScope.everyone;

                    default:
                        return lobbyBypassScope.unknownFutureValue;
                }
            }
            // Reverse of the getter. Every named enum member writes the same string the getter
            // matches, so those values survive a write and then a read.
            set
            {
                if (base.LobbyBypassSettings == null)
                {
                    base.LobbyBypassSettings = new MSTeamsLobbyBypassSettings();
                }

                switch (value)
                {
                    case lobbyBypassScope.organizer:
                        base.LobbyBypassSettings.Scope = "organizer";
                        break;

                    case lobbyBypassScope.organization:
                        base.LobbyBypassSettings.Scope = "organization";
                        break;

                    case lobbyBypassScope.organizationAndFederated:
                        base.LobbyBypassSettings.Scope = "organizationAndFederated";
                        break;

                    case lobbyBypassScope.invited:
                        base.LobbyBypassSettings.Scope = "invited";
                        break;

                    case lobbyBypassScope.organizationExcludingGuests:
                        base.LobbyBypassSettings.Scope = "organizationExcludingGuests";
                        break;

                    case lobbyBypassScope.everyone:
                        base.LobbyBypassSettings.Scope = "everyone";
                        break;

                    // unknownFutureValue and any unnamed enum value are stored as an empty string,
                    // which reads back as unknownFutureValue. An unrecognised scope string read
                    // earlier therefore cannot be written back intact.
                    default:
                        base.LobbyBypassSettings.Scope = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Copies identity, times and attendee options from another meeting. The join and lobby
        /// settings objects are assigned directly rather than rebuilt. Chat info, participants,
        /// broadcast settings and the audio-conferencing object are not copied into the base.
        /// </summary>
        public void Set(MSTeamsOnlineMeeting from)
        {
            base.Subject = from.Subject;
            base.StartDateTime = from.StartDateTime;
            base.EndDateTime = from.EndDateTime;
            base.Id = from.Id;
            base.JoinWebUrl = from.JoinWebUrl;

            base.AllowAttendeeToEnableCamera = from.AllowAttendeeToEnableCamera;
            base.AllowAttendeeToEnableMic = from.AllowAttendeeToEnableMic;
            base.AllowParticipantsToChangeName = from.AllowParticipantsToChangeName;
            base.RecordAutomatically = from.RecordAutomatically;
            base.JoinMeetingIdSettings = from.JoinMeetingIdSettings;
            base.LobbyBypassSettings = from.LobbyBypassSettings;

            // Example: toll-free ["A","B"] and toll ["C"] give "A,B;C". With no toll-free numbers,
            // toll ["C","D"] gives "C;D" with no leading separator. With neither list the result
            // is empty.
            string asPhoneNumbers = string.Empty;

            if (from.AudioConferencing != null && from.AudioConferencing.TollFreeNumbers != null && from.AudioConferencing.TollFreeNumbers.Count > 0)
            {
                for (int i = 0; i < from.AudioConferencing.TollFreeNumbers.Count; i++)
                {
                    // The empty-string test puts a separator only between entries. That is also
                    // why the first toll number gets a semicolon only when toll-free numbers came
                    // before it.
                    if (asPhoneNumbers != string.Empty)
                    {
                        asPhoneNumbers += ",";
                    }
                    asPhoneNumbers += from.AudioConferencing.TollFreeNumbers[i];
                }
            }

            if (from.AudioConferencing != null && from.AudioConferencing.TollNumbers != null && from.AudioConferencing.TollNumbers.Count > 0)
            {
                for (int i = 0; i < from.AudioConferencing.TollNumbers.Count; i++)
                {
                    if (asPhoneNumbers != string.Empty)
                    {
                        asPhoneNumbers += ";";
                    }
                    asPhoneNumbers += from.AudioConferencing.TollNumbers[i];
                }
            }

            // Without audio conferencing the previous PhoneConferenceId is kept, yet PhoneNumbers
            // below is still overwritten with an empty string.
            if (from.AudioConferencing != null)
            {
                this.PhoneConferenceId = from.AudioConferencing.ConferenceId;
            }

            // Assigned after both loops, so the value always reflects only this call's source,
            // never numbers from an earlier Set.
            this.PhoneNumbers = asPhoneNumbers;
        }

        /// <summary>
        /// Builds a new base meeting with subject, times, attendee options and the join and lobby
        /// settings objects. Id, JoinWebUrl, chat info, audio conferencing and the phone fields are
        /// not included.
        /// </summary>
        public MSTeamsOnlineMeeting Get()
        {
            MSTeamsOnlineMeeting to = new MSTeamsOnlineMeeting();
            to.Subject = base.Subject;
            to.StartDateTime = base.StartDateTime;
            to.EndDateTime = base.EndDateTime;

            to.AllowAttendeeToEnableCamera = base.AllowAttendeeToEnableCamera;
            to.AllowAttendeeToEnableMic = base.AllowAttendeeToEnableMic;
            to.RecordAutomatically = base.RecordAutomatically;
            to.JoinMeetingIdSettings = base.JoinMeetingIdSettings;
            to.LobbyBypassSettings = base.LobbyBypassSettings;

            to.AllowParticipantsToChangeName = base.AllowParticipantsToChangeName;

            // Participants is set only when this meeting has one. The container is new, but
            // Organizer and Attendees are assigned from this meeting as they are.
            if (base.Participants != null)
            {
                to.Participants = new MSTeamsMeetingParticipants();
                to.Participants.Organizer = base.Participants.Organizer;
                if (base.Participants.Attendees != null)
                {
                    to.Participants.Attendees = base.Participants.Attendees;
                }
            }
            return to;
        }
        /// <summary>
        /// Null until Set runs, then the comma-and-semicolon string Set builds. Setting it directly
        /// stores any text unchecked.
        /// </summary>
        public string PhoneNumbers
        {
            get
            {
                return m_asPhoneNumbers;
            }
            set
            {
                m_asPhoneNumbers = value;
            }
        }
        /// <summary>
        /// Holds the dial-in conference id that Set copies. It stays null if Set never saw an
        /// audio-conferencing object.
        /// </summary>
        public string PhoneConferenceId
        {
            get
            {
                return m_asPhoneConferenceId;
            }
            set
            {
                m_asPhoneConferenceId = value;
            }
        }

        /// <summary>
        /// The explicit interface members return and accept the base-typed objects themselves, with
        /// no conversion, unlike the public properties of the same names, which build wrapper
        /// copies.
        /// </summary>
        MSTeamsChatInfo IMSTeamsOnlineMeeting.ChatInfo
        {
            get
            {
                return base.ChatInfo;
            }
            set
            {
                base.ChatInfo = value;
            }
        }

        /// <summary>
        /// Through the interface, callers edit the stored join-information object directly, and
        /// setting null is accepted here.
        /// </summary>
        MSTeamsMeetingEventItemBody IMSTeamsOnlineMeeting.JoinInformation
        {
            get
            {
                return base.JoinInformation;
            }
            set
            {
                base.JoinInformation = value;
            }
        }
        /// <summary>
        /// No cast is needed on this path, so any MSTeamsLobbyBypassSettings, including null, is
        /// stored as given.
        /// </summary>
        MSTeamsLobbyBypassSettings IMSTeamsOnlineMeeting.LobbyBypassSettings
        {
            get
            {
                return base.LobbyBypassSettings;
            }
            set
            {
                base.LobbyBypassSettings = value;
            }
        }
        /// <summary>
        /// Gives interface callers the live participants object, so changes they make show up in
        /// later Get calls.
        /// </summary>
        MSTeamsMeetingParticipants IMSTeamsOnlineMeeting.Participants
        {
            get
            {
                return base.Participants;
            }
            set
            {
                base.Participants = value;
            }
        }

    }
    
    /// <summary>
    /// Microsoft teams related meeting stuff start
    /// </summary>
    [ComVisible(true)]
    internal class LocalMSTeamsOnlineMeetingSettings : ILocalMSTeamsOnlineMeetingSettings
    {
        /// <summary>
        /// Field initializers set every option false and the lobby scope to everyone. The
        /// constructor then turns camera and mic on.
        /// </summary>
        bool m_bAllowAttendeeToEnableCamera = false;
        bool m_bAllowAttendeeToEnableMic = false;
        bool m_bRecordAutomatically = false;
        bool m_bIsPasscodeRequired = false;
        lobbyBypassScope m_bLobbyBypassSettingsScope = lobbyBypassScope.everyone;
        bool m_bAllowParticipantsToChangeName = false;

        /// <summary>
        /// Each option has a lock flag stored next to it. The class does not check a lock when its
        /// option is set, so the caller must honour it.
        /// </summary>
        bool m_bAllowAttendeeToEnableCameraLocked = false;
        bool m_bAllowAttendeeToEnableMicLocked = false;
        bool m_bRecordAutomaticallyLocked = false;
        bool m_bIsPasscodeRequiredLocked = false;
        bool m_bLobbyBypassSettingsScopeLocked = false;
        bool m_bAllowParticipantsToChangeNameLocked = false;

        /// <summary>
        /// Public field that starts false; nothing in this class reads or sets it.
        /// </summary>
        public bool m_bSettingsKnown = false;
        /// <summary>
        /// After construction the defaults are camera and mic allowed, recording, passcode and
        /// renaming off, lobby scope everyone, and no locks set.
        /// </summary>
        public LocalMSTeamsOnlineMeetingSettings()
        {
            m_bAllowAttendeeToEnableCamera = true;
            m_bAllowAttendeeToEnableMic = true;
        }

        // attendees

        /// <summary>
        /// set/get: for join of attendee for camera
        /// </summary>
        public bool AllowAttendeeToEnableCamera
        {
            get
            {
                return m_bAllowAttendeeToEnableCamera;
            }
            set
            {
                m_bAllowAttendeeToEnableCamera = value;
            }
        }

        /// <summary>
        /// set/get: for join of attendee for mic
        /// </summary>
        public bool AllowAttendeeToEnableMic
        {
            get
            {
                return m_bAllowAttendeeToEnableMic;
            }
            set
            {
                m_bAllowAttendeeToEnableMic = value;
            }
        }

        /// <summary>
        /// set/get: for attendee to change his name
        /// </summary>
        public bool AllowParticipantsToChangeName
        {
            get
            {
                return m_bAllowParticipantsToChangeName;
            }
            set
            {
                m_bAllowParticipantsToChangeName = value;
            }
        }

        // meeting specific settings
        public bool RecordAutomatically
        {
            get
            {
                return m_bRecordAutomatically;
            }
            set
            {
                m_bRecordAutomatically = value;
            }
        }
        /// <summary>
        /// Default passcode requirement, kept separate from any meeting's JoinMeetingIdSettings.
        /// </summary>
        public bool IsPasscodeRequired
        {
            get
            {
                return m_bIsPasscodeRequired;
            }
            set
            {
                m_bIsPasscodeRequired = value;
            }
        }
        /// <summary>
        /// Holds the enum directly, so no string mapping applies here; the default is everyone.
        /// </summary>
        public lobbyBypassScope LobbyBypassSettingsScope
        {
            get
            {
                return m_bLobbyBypassSettingsScope;
            }
            set
            {
                m_bLobbyBypassSettingsScope = value;
            }
        }

        // attendees
        public bool AllowAttendeeToEnableCameraLocked
        {
            get
            {
                return m_bAllowAttendeeToEnableCameraLocked;
            }
            set
            {
                m_bAllowAttendeeToEnableCameraLocked = value;
            }
        }
        public bool AllowAttendeeToEnableMicLocked
        {
            get
            {
                return m_bAllowAttendeeToEnableMicLocked;
            }
            set
            {
                m_bAllowAttendeeToEnableMicLocked = value;
            }
        }

        // meeting specif setting lock
        public bool RecordAutomaticallyLocked
        {
            get
            {
                return m_bRecordAutomaticallyLocked;
            }
            set
            {
                m_bRecordAutomaticallyLocked = value;
            }
        }
        public bool IsPasscodeRequiredLocked
        {
            get
            {
                return m_bIsPasscodeRequiredLocked;
            }
            set
            {
                m_bIsPasscodeRequiredLocked = value;
            }
        }
        public bool LobbyBypassSettingsScopeLocked
        {
            get
            {
                return m_bLobbyBypassSettingsScopeLocked;
            }
            set
            {
                m_bLobbyBypassSettingsScopeLocked = value;
            }
        }

        /// <summary>
        /// set/get: for attendee to change his name
        /// </summary>
        public bool AllowParticipantsToChangeNameLocked
        {
            get
            {
                return m_bAllowParticipantsToChangeNameLocked;
            }
            set
            {
                m_bAllowParticipantsToChangeNameLocked = value;
            }
        }
    }
}
