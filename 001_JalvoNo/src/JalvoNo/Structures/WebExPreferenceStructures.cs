/*
 * Data contracts for the JSON of the WebEx meeting API: a user's meeting preferences, meeting
 * template names and bodies, meetings found by number, and invitees as read and as created. Each
 * member is mapped to its JSON name. EmitDefaultValue = false leaves null, false and zero out of
 * what is written, so a reader sees the type's default for any absent field. The list wrappers all
 * carry their entries under items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    //
    // WebEx Meeting API
    //
    // STRUCTURES for people, personal preferences, templates, listed meetings and invitees
    //

    [DataContract]
    [Serializable]
    public class WebExPerson
    {
        /// <summary>
        /// With no data members, this type is written as an empty object and takes no fields from a
        /// reply.
        /// </summary>
        public WebExPerson() { }
    }

    [DataContract]
    [Serializable]
    public class WebExPersonalPreferenceDetails
    {
        public WebExPersonalPreferenceDetails() { }

        [DataMember(Name = @"personalMeetingRoom", EmitDefaultValue = false)]
        public WebExPersonalMeetingRoomOptions PersonalMeetingRoom { get; set; }

        [DataMember(Name = @"schedulingOptions", EmitDefaultValue = false)]
        public WebExSchedulingOptions SchedulingOptions { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExPersonalMeetingRoomOptions
    {
        public WebExPersonalMeetingRoomOptions() { }

        [DataMember(Name = @"personalMeetingRoomLink", EmitDefaultValue = false)]
        public string PersonalMeetingRoomLink { get; set; }

        /// <summary>
        /// False is left out of the JSON rather than sent, and an absent field reads back as false.
        /// </summary>
        [DataMember(Name = @"enabledAutoLock", EmitDefaultValue = false)]
        public bool EnabledAutoLock { get; set; }

        /// <summary>
        /// This is a long, unlike JoinBeforeHostMinutes, and 0 is omitted the same way.
        /// </summary>
        [DataMember(Name = @"autoLockMinutes", EmitDefaultValue = false)]
        public long AutoLockMinutes { get; set; }

        [DataMember(Name = @"telephony", EmitDefaultValue = false)]
        public WebExTelephonyOptions Telephony { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExSchedulingOptions
    {
        public WebExSchedulingOptions() { }

        [DataMember(Name = @"enabledJoinBeforeHost", EmitDefaultValue = false)]
        public bool EnabledJoinBeforeHost { get; set; }

        [DataMember(Name = @"joinBeforeHostMinutes", EmitDefaultValue = false)]
        public int JoinBeforeHostMinutes { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExMeetingTemplateNamesList
    {
        public WebExMeetingTemplateNamesList() { }

        /// <summary>
        /// The property name is lower-case, but the JSON name is items as in the other wrappers; a
        /// null list leaves the field out.
        /// </summary>
        [DataMember(Name = @"items", EmitDefaultValue = false)]
        public List<WebExMeetingTemplateName> items { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExMeetingTemplateName
    {
        public WebExMeetingTemplateName() { }

        [DataMember(Name = @"id", EmitDefaultValue = false)]
        public string Id { get; set; }

        [DataMember(Name = @"name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = @"isDefault", EmitDefaultValue = false)]
        public bool IsDefault { get; set; }

        [DataMember(Name = @"isStandard", EmitDefaultValue = false)]
        public bool IsStandard { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExMeetingTemplate
    {
        public WebExMeetingTemplate() { }

        /// <summary>
        /// The template's settings arrive as a whole WebExMeeting under meeting.
        /// </summary>
        [DataMember(Name = @"meeting", EmitDefaultValue = false)]
        public WebExMeeting Meeting { get; set; }
    }

    /// <summary>
    /// A listed meeting has all the data members of WebExMeeting plus the id of the series it
    /// belongs to.
    /// </summary>
    [DataContract]
    [Serializable]
    public class MeetingSeriesObjectForListMeeting : WebExMeeting
    {
        public MeetingSeriesObjectForListMeeting() { }

        [DataMember(Name = @"meetingSeriesId", EmitDefaultValue = false)]
        public string MeetingSeriesId { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExMeetingL1
    {
        public WebExMeetingL1() { }

        /// <summary>
        /// Stays null when the reply has no items field, so callers must check before iterating.
        /// </summary>
        [DataMember(Name = @"items", EmitDefaultValue = false)]
        public List<MeetingSeriesObjectForListMeeting> Items { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExGetInviteeObjectList
    {
        public WebExGetInviteeObjectList() { }

        [DataMember(Name = @"items", EmitDefaultValue = false)]
        public List<WebExGetInviteeObject> Items { get; set; }
    }

    [DataContract]
    [Serializable]
    public class WebExGetInviteeObject
    {
        public WebExGetInviteeObject() { }

        [DataMember(Name = @"id", EmitDefaultValue = false)]
        public string Id { get; set; }

        [DataMember(Name = @"email", EmitDefaultValue = false)]
        public string Email { get; set; }

        /// <summary>
        /// False is omitted on write, so an invitee without co-host rights carries no coHost field.
        /// </summary>
        [DataMember(Name = @"coHost", EmitDefaultValue = false)]
        public bool CoHost { get; set; }
    }

    /// <summary>
    /// Adds the meetingId that ties the invitee to a meeting to the create-meeting invitee fields;
    /// WebExCreateMeetingInvitee posts it as the request body.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WebExCreateInviteeObject : WebExInviteeObjectForCreateMeeting
    {
        public WebExCreateInviteeObject() { }

        [DataMember(Name = @"meetingId", EmitDefaultValue = false)]
        public string MeetingId { get; set; }
    }
}
