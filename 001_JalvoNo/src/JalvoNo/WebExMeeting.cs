/*
 * Gathers scheduling settings, security options, and host and join details into one data contract.
 * It nests the other WebEx types for options, privileges, registration, interpretation, breakout
 * sessions, tracking codes, audio and telephony. Each property maps to the key in its DataMember
 * name. Members with EmitDefaultValue false vanish from output while null, false or zero, while
 * the few marked true are always written, so a new instance already sends false or 0 for them.
 * Start, End, Timezone and Recurrence are plain strings, so no date or format checking happens
 * here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    /// <summary>
    /// No member is marked required, so reading input leaves any key absent from it at the
    /// property's default.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WebExMeeting
    {
        /// <summary>
        /// Leaves strings, lists and nested objects null, flags false and numbers 0. Serializing
        /// this bare instance still emits the seven always-written members
        /// (enabledAutoRecordMeeting, enabledJoinBeforeHost, enableConnectAudioBeforeHost,
        /// joinBeforeHostMinutes, excludePassword, enableAutomaticLock, sendEmail) as false or 0.
        /// </summary>
        public WebExMeeting()
        {

        }

        /// <summary>
        /// With EmitDefaultValue false, a false Adhoc is absent from output, so the receiver sees
        /// the key not sent at all rather than false.
        /// </summary>
        [DataMember(Name = @"adhoc", EmitDefaultValue = false)]
        public bool Adhoc { get; set; }

        [DataMember(Name = @"roomId", EmitDefaultValue = false)]
        public string RoomId { get; set; }

        [DataMember(Name = @"templateId", EmitDefaultValue = false)]
        public string TemplateId { get; set; }

        [DataMember(Name = @"title", EmitDefaultValue = false)]
        public string Title { get; set; }

        [DataMember(Name = @"agenda", EmitDefaultValue = false)]
        public string Agenda { get; set; }

        [DataMember(Name = @"password", EmitDefaultValue = false)]
        public string Password { get; set; }

        /// <summary>
        /// Start and End pass through as raw strings, and the caller must format them because
        /// nothing here parses or compares them.
        /// </summary>
        [DataMember(Name = @"start", EmitDefaultValue = false)]
        public string Start { get; set; }

        [DataMember(Name = @"end", EmitDefaultValue = false)]
        public string End { get; set; }

        [DataMember(Name = @"timezone", EmitDefaultValue = false)]
        public string Timezone { get; set; }

        [DataMember(Name = @"recurrence", EmitDefaultValue = false)]
        public string Recurrence { get; set; }

        /// <summary>
        /// Always written, so a default-constructed meeting sends false here rather than omitting
        /// the key.
        /// </summary>
        [DataMember(Name = @"enabledAutoRecordMeeting", EmitDefaultValue = true)]
        public bool EnabledAutoRecordMeeting { get; set; }

        [DataMember(Name = @"allowAnyUserToBeCoHost", EmitDefaultValue = false)]
        public bool AllowAnyUserToBeCoHost { get; set; }

        [DataMember(Name = @"enabledJoinBeforeHost", EmitDefaultValue = true)]
        public bool EnabledJoinBeforeHost { get; set; }

        [DataMember(Name = @"enableConnectAudioBeforeHost", EmitDefaultValue = true)]
        public bool EnableConnectAudioBeforeHost { get; set; }

        /// <summary>
        /// An int that is always emitted: a meeting built without setting it serializes
        /// joinBeforeHostMinutes as 0.
        /// </summary>
        [DataMember(Name = @"joinBeforeHostMinutes", EmitDefaultValue = true)]
        public int JoinBeforeHostMinutes { get; set; }

        [DataMember(Name = @"excludePassword", EmitDefaultValue = true)]
        public bool ExcludePassword { get; set; }

        [DataMember(Name = @"publicMeeting", EmitDefaultValue = false)]
        public bool PublicMeeting { get; set; }

        /// <summary>
        /// Unlike JoinBeforeHostMinutes, a ReminderTime of 0 is omitted, so 0 cannot be sent
        /// explicitly.
        /// </summary>
        [DataMember(Name = @"reminderTime", EmitDefaultValue = false)]
        public int ReminderTime { get; set; }

        [DataMember(Name = @"unlockedMeetingJoinSecurity", EmitDefaultValue = false)]
        public string UnlockedMeetingJoinSecurity { get; set; }

        /// <summary>
        /// Int64 0 is the default and is dropped from output; any other value, including a negative
        /// one, is written.
        /// </summary>
        [DataMember(Name = @"sessionTypeId", EmitDefaultValue = false)]
        public Int64 SessionTypeId { get; set; }

        [DataMember(Name = @"scheduledType", EmitDefaultValue = false)]
        public string ScheduledType { get; set; }

        [DataMember(Name = @"enabledWebcastView", EmitDefaultValue = false)]
        public bool EnabledWebcastView { get; set; }

        [DataMember(Name = @"panelistPassword", EmitDefaultValue = false)]
        public string PanelistPassword { get; set; }

        [DataMember(Name = @"enableAutomaticLock", EmitDefaultValue = true)]
        public bool EnableAutomaticLock { get; set; }

        [DataMember(Name = @"allowFirstUserToBeCoHost", EmitDefaultValue = false)]
        public bool AllowFirstUserToBeCoHost { get; set; }

        /// <summary>
        /// Each entry is a WebExInviteeObjectForCreateMeeting; the list is null until assigned and
        /// is then written even when empty.
        /// </summary>
        [DataMember(Name = @"invitees", EmitDefaultValue = false)]
        public List<WebExInviteeObjectForCreateMeeting> Invitees { get; set; }

        /// <summary>
        /// Always written, so a new instance sends sendEmail as false unless the caller sets it to
        /// true.
        /// </summary>
        [DataMember(Name = @"sendEmail", EmitDefaultValue = true)]
        public bool SendEmail { get; set; }

        [DataMember(Name = @"hostEmail", EmitDefaultValue = false)]
        public string HostEmail { get; set; }

        [DataMember(Name = @"siteUrl", EmitDefaultValue = false)]
        public string SiteUrl { get; set; }

        [DataMember(Name = @"meetingOptions", EmitDefaultValue = false)]
        public WebExMeetingOptions MeetingOptions { get; set; }

        /// <summary>
        /// Serialized under attendeePrivileges whatever the property's own casing, because the
        /// DataMember name sets the key.
        /// </summary>
        [DataMember(Name = @"attendeePrivileges", EmitDefaultValue = false)]
        public WebExAttendeePrivileges attendeePrivileges { get; set; }

        [DataMember(Name = @"registration", EmitDefaultValue = false)]
        public WebExRegistration Registration { get; set; }

        [DataMember(Name = @"integrationTags", EmitDefaultValue = false)]
        public List<string> IntegrationTags { get; set; }

        [DataMember(Name = @"simultaneousInterpretation", EmitDefaultValue = false)]
        public WebExSimultaneousInterpretation SimultaneousInterpretation { get; set; }

        [DataMember(Name = @"enabledBreakoutSessions", EmitDefaultValue = false)]
        public bool EnabledBreakoutSessions { get; set; }

        /// <summary>
        /// Typed as a single WebExBreakoutSessionObject, so it serializes as one JSON object with
        /// one name and one invitee list, not as an array.
        /// </summary>
        [DataMember(Name = @"breakoutSessions", EmitDefaultValue = false)]
        public WebExBreakoutSessionObject BreakoutSessions { get; set; }

        /// <summary>
        /// This is likewise a single WebExTrackingCodeItemForCreateMeetingObject, serialized as one
        /// object with a name and a value.
        /// </summary>
        [DataMember(Name = @"trackingCodes", EmitDefaultValue = false)]
        public WebExTrackingCodeItemForCreateMeetingObject TrackingCodes { get; set; }

        [DataMember(Name = @"audioConnectionOptions", EmitDefaultValue = false)]
        public WebExAudioConnectionOptions AudioConnectionOptions { get; set; }

        [DataMember(Name = @"requireAttendeeLogin", EmitDefaultValue = false)]
        public bool RequireAttendeeLogin { get; set; }

        [DataMember(Name = @"restrictToInvitees", EmitDefaultValue = false)]
        public bool RestrictToInvitees { get; set; }

        /// <summary>
        /// This member and those after it are unset on a new instance and omitted while null or
        /// false, so they add nothing to output until assigned.
        /// </summary>
        [DataMember(Name = @"id", EmitDefaultValue = false)]
        public string Id { get; set; }

        [DataMember(Name = @"meetingNumber", EmitDefaultValue = false)]
        public string MeetingNumber { get; set; }

        [DataMember(Name = @"phoneAndVideoSystemPassword", EmitDefaultValue = false)]
        public string PhoneAndVideoSystemPassword { get; set; }

        [DataMember(Name = @"meetingType", EmitDefaultValue = false)]
        public string MeetingType { get; set; }

        [DataMember(Name = @"state", EmitDefaultValue = false)]
        public string State { get; set; }

        [DataMember(Name = @"hostDidJoin", EmitDefaultValue = false)]
        public bool HostDidJoin { get; set; }

        [DataMember(Name = @"attendeeDidJoin", EmitDefaultValue = false)]
        public bool AttendeeDidJoin { get; set; }

        [DataMember(Name = @"hostUserId", EmitDefaultValue = false)]
        public string HostUserId { get; set; }

        [DataMember(Name = @"hostDisplayName", EmitDefaultValue = false)]
        public string HostDisplayName { get; set; }

        [DataMember(Name = @"hostKey", EmitDefaultValue = false)]
        public string HostKey { get; set; }

        [DataMember(Name = @"webLink", EmitDefaultValue = false)]
        public string WebLink { get; set; }

        [DataMember(Name = @"sipAddress", EmitDefaultValue = false)]
        public string SipAddress { get; set; }

        [DataMember(Name = @"dialInIpAddress", EmitDefaultValue = false)]
        public string DialInIpAddress { get; set; }

        [DataMember(Name = @"phoneAndVideoSystemPanelistPassword", EmitDefaultValue = false)]
        public string PhoneAndVideoSystemPanelistPassword { get; set; }

        /// <summary>
        /// 0 is dropped from output, so only a nonzero value is written; compare
        /// EnableAutomaticLock, which is always written.
        /// </summary>
        [DataMember(Name = @"automaticLockMinutes", EmitDefaultValue = false)]
        public Int64 AutomaticLockMinutes { get; set; }

        [DataMember(Name = @"allowAuthenticatedDevices", EmitDefaultValue = false)]
        public bool AllowAuthenticatedDevices { get; set; }

        [DataMember(Name = @"hasChat", EmitDefaultValue = false)]
        public bool HasChat { get; set; }

        [DataMember(Name = @"hasRecording", EmitDefaultValue = false)]
        public bool HasRecording { get; set; }

        [DataMember(Name = @"hasTranscription", EmitDefaultValue = false)]
        public bool HasTranscription { get; set; }

        [DataMember(Name = @"hasClosedCaption", EmitDefaultValue = false)]
        public bool HasClosedCaption { get; set; }

        [DataMember(Name = @"hasPolls", EmitDefaultValue = false)]
        public bool HasPolls { get; set; }

        [DataMember(Name = @"hasQA", EmitDefaultValue = false)]
        public bool HasQA { get; set; }

        /// <summary>
        /// Nested WebExTelephonyOptions holding an access code, call-in numbers and links; omitted
        /// while null.
        /// </summary>
        [DataMember(Name = @"telephony", EmitDefaultValue = false)]
        public WebExTelephonyOptions Telephony { get; set; }
    }
}
