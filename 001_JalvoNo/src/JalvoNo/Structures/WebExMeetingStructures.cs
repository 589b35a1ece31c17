using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    //
    // WebEx Meeting API
    //
    // STRUCTURES
    //

    /// <summary>
    ///  WebEx  structures and support classes
    /// </summary>

    /// <summary>
    ///  Object that represents a person who is scheduled to attend a meeting. The decision to create a meeting with invitees is made by the client.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WebExInviteeObjectForCreateMeeting
    {
        public WebExInviteeObjectForCreateMeeting() { }
        /// <summary>
        /// Email address for the invitee; smallest value 0 length 128
        /// Email of the person being invited. This must be populated when creating a meeting unless the invitee is already populated.
        /// </summary>
        [DataMember(Name = "email", EmitDefaultValue = false)]
        public string Email { get; set; }

        /// <summary>
        /// Display name for this invitee.
        /// </summary>
        [DataMember(Name = "displayName", EmitDefaultValue = false)]
        public string DisplayName { get; set; } // [V2.3 for create or update]

        /// <summary>
        /// Invitee has cohost rights.
        /// </summary>
        [DataMember(Name = "coHost", EmitDefaultValue = false)]
        public bool CoHost { get; set; } // [V2.3 for create or update]

        /// <summary>
        /// Invitee is a meeting panelist.
        /// </summary>
        [DataMember(Name = "panelist", EmitDefaultValue = false)]
        public bool panelist { get; set; } // [V2.3 for create or update]

    }

    /// <summary>
    /// The meeting options 
    /// </summary>
    [Serializable]
    [DataContract]
    public class WebExMeetingOptions
    {
        public WebExMeetingOptions() { }

        /// <summary>
        /// Attendees can send text messages using the Chat tool if the Chat tool is enabled in the meeting.
        /// </summary>
        [DataMember(Name = "enabledChat", EmitDefaultValue = false)]
        public bool EnabledChat { get; set; } // [V2.3 for create or update]
        /// <summary>
        /// Attendees can use the Polling tool to collect responses from the attendees if the Polling tool is enabled in the meeting
        /// </summary>
        [DataMember(Name = "enabledPolling", EmitDefaultValue = false)]
        public bool EnabledPolling { get; set; } // [V2.3 for create or update]

        /// <summary>
        /// Attendees can use the Note tools to take notes if the Note tools are enabled in the meeting.
        /// </summary>
        [DataMember(Name = "enabledNote", EmitDefaultValue = false)]
        public bool EnabledNote { get; set; } // [V2.3 for create or update]

        /// <summary>
        /// Indicates the type of note the attendee can write during the meeting.
        /// </summary>
        [DataMember(Name = "noteType", EmitDefaultValue = false)]
        public string NoteType { get; set; } // [V2.3 for create or update]
       
        /// <summary>
        /// Attendees can share files in the meeting using the File Transfer tool if the File Transfer tool is enabled in the meeting.
        /// </summary>
        [DataMember(Name = "enabledFileTransfer", EmitDefaultValue = false)]
        public bool EnabledFileTransfer { get; set; } // [V2.3 for create or update]

        /// <summary>
        /// Attendees can use Playing Rich Media Files during the session.
        /// </summary>
        [DataMember(Name = "enabledUCFRichMedia", EmitDefaultValue = false)]
        public bool EnabledUCFRichMedia { get; set; } // [V2.3 for create or update]


    }

}
