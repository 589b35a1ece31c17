/*
 * Holds one set of meeting settings for COM callers as plain properties, each backed by one
 * private field, with no validation and no side effects. Callers create it through the public
 * parameterless constructor and then set or read values in any order. Boolean settings start as
 * false and the three string settings start as empty strings, so a fresh object reads back false
 * and "" rather than null.
 */
using JalvoNo;

namespace GroupWiseFilr
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ZoomSettingsImpl : IZoomSettings
    {
        /// <summary>
        /// Backing fields for the boolean settings; any value not yet set reads as false.
        /// </summary>
        private bool m_bUsePMIForScheduledMeetings;
        private bool m_bRequirePasswordForScheduledMeetings;
        private bool m_bWaitingRoom;
        private bool m_bHostVideo;
        private bool m_bParticipantsVideo;
        private bool m_bJoinBeforeHost;
        private bool m_bMuteUponEntry;
        private bool m_bMeetingAuthentication;
        /// <summary>
        /// String settings start empty rather than null; the setters accept null, after which the
        /// getters return null.
        /// </summary>
        private string m_userPMI="";
        private string m_sRequirePasswordForPMIMeetings="";
        private string m_sAutoRecording="";
        public ZoomSettingsImpl()
        { }
        /// <summary>
        /// Backed by m_bUsePMIForScheduledMeetings; nothing here ties this flag to a non-empty PMI.
        /// </summary>
        public bool UsePersonalMeetingId
        {
            get
            {
                return m_bUsePMIForScheduledMeetings;
            }
            set
            {
                m_bUsePMIForScheduledMeetings = value;
            }
        }
        public string PMI
        {
            get
            {
                return m_userPMI;
            }
            set
            {
                m_userPMI = value;
            }
        }
        public bool RequirePasswordForScheduledMeetings
        {
            get
            {
                return m_bRequirePasswordForScheduledMeetings;
            }
            set
            {
                m_bRequirePasswordForScheduledMeetings = value;
            }
        }
        /// <summary>
        /// Unlike RequirePasswordForScheduledMeetings this one is a string, stored exactly as given
        /// and never parsed here.
        /// </summary>
        public string RequirePasswordForPMIMeetings
        {
            get
            {
                return m_sRequirePasswordForPMIMeetings;
            }
            set
            {
                m_sRequirePasswordForPMIMeetings = value;
            }
        }
        public bool WaitingRoom
        {
            get
            {
                return m_bWaitingRoom;
            }
            set
            {
                m_bWaitingRoom = value;
            }
        }
        public bool HostVideo
        {
            get
            {
                return m_bHostVideo;
            }
            set
            {
                m_bHostVideo = value;
            }
        }
        public bool ParticipantsVideo
        {
            get
            {
                return m_bParticipantsVideo;
            }
            set
            {
                m_bParticipantsVideo = value;
            }
        }
        public bool JoinBeforeHost
        {
            get
            {
                return m_bJoinBeforeHost;
            }
            set
            {
                m_bJoinBeforeHost = value;
            }
        }
        /// <summary>
        /// Free text stored as given; no set of allowed values is enforced here.
        /// </summary>
        public string AutoRecording
        {
            get
            {
                return m_sAutoRecording;
            }
            set
            {
                m_sAutoRecording = value;
            }
        }
        public bool MuteUponEntry
        {
            get
            {
                return m_bMuteUponEntry;
            }
            set
            {
                m_bMuteUponEntry = value;
            }
        }
        public bool MeetingAuthentication
        {
            get
            {
                return m_bMeetingAuthentication;
            }
            set
            {
                m_bMeetingAuthentication = value;
            }
        }
    }
}
