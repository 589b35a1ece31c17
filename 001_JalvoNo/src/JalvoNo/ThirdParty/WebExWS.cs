/*
 * JSON shapes for two response types, a person lookup result and an error body, plus enums whose
 * members spell out option values for meetings, registration rules, audio, recurrence and
 * online-meeting roles. Only members marked DataMember are read or written, under the key given by
 * Name, and EmitDefaultValue set to false leaves a null or default member out when writing. No
 * enum member sets an explicit value, so each takes its position from zero, and several names
 * recur across enums with different numbers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


namespace JalvoNo {
    /// <summary>
    /// Records arrive under items and plain string ids under notFoundIds; either list stays null
    /// when its key is absent.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WebExPersonList {

        [System.Runtime.Serialization.DataMemberAttribute(Name = "items", EmitDefaultValue = false)]
        public System.Collections.Generic.List<WebExPerson> Items { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "notFoundIds", EmitDefaultValue = false)]
        public System.Collections.Generic.List<string> NotFoundIds { get; set; }

    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WebExErrorDescription {

        [System.Runtime.Serialization.DataMemberAttribute(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }

    }

    /// <summary>
    /// For {"message":"m","errors":[{"description":"d"}],"trackingId":"t"}, Errors holds one entry
    /// whose Description is "d".
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WebExErrorResponse {

        [System.Runtime.Serialization.DataMemberAttribute(Name = "message", EmitDefaultValue = false)]
        public string Message { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "errors", EmitDefaultValue = false)]
        public System.Collections.Generic.List<WebExErrorDescription> Errors { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "trackingId", EmitDefaultValue = false)]
        public string TrackingId { get; set; }
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExEntryAndExitToneEnum
    {

        /// <summary>
        /// beep is 0, announceName 1 and noTone 2, so an unset field reads as beep.
        /// </summary>
        beep,

        announceName,

        noTone,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExQuestionTypeEnum
    {

        singleLineTextBox,

        multiLineTextBox,

        checkbox,

        dropdownList,

        radioButtons,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExRuleConditionEnum
    {

        contains,

        notContains,

        beginsWith,

        endsWith,

        equals,

        notEquals,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExRuleResultEnum
    {

        approve,

        reject,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExUnlockedMeetingJoinSecurityEnum
    {

        allowJoin,

        allowJoinWithLobby,

        blockFromJoin,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExStandardRegistrationApproveRuleEnum
    {

        /// <summary>
        /// lastName is 0 and fax is 10, in declaration order.
        /// </summary>
        lastName,

        email,

        jobTitle,

        companyName,

        address1,

        address2,

        city,

        state,

        zipCode,

        workPhone,

        fax,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExAudioConnectionTypeEnum
    {

        webexAudio,

        VoIP,

        other,

        none,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExMeetingTypeEnum
    {

        meetingSeries,

        scheduledMeeting,

        /// <summary>
        /// meeting is 2 here but 0 in WebExScheduledTypeEnum, so a numeric cast between the two
        /// enums does not keep the name.
        /// </summary>
        meeting,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExMeetingStateEnum
    {

        /// <summary>
        /// active is 0, so the default value of this type is active.
        /// </summary>
        active,

        scheduled,

        ready,

        lobby,

        ended,

        missed,

        expired,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExCallinNumberTypeEnum
    {

        toll,

        tollFree,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExNoteTypeEnum
    {

        allowAll,

        allowOne,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum WebExScheduledTypeEnum
    {

        meeting,

        webinar,

        personalRoomMeeting,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum dayOfWeek
    {

        /// <summary>
        /// sunday 0 through saturday 6 follows the same numbering as System.DayOfWeek, so a cast
        /// between the two keeps the day.
        /// </summary>
        sunday,
        monday,
        tuesday,
        wednesday,
        thursday,
        friday,
        saturday,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum lobbyBypassScope
    {

        organizer,
        organization,
        organizationAndFederated,
        everyone,
        invited,
        organizationExcludingGuests,
        /// <summary>
        /// unknownFutureValue is last at 6; a member inserted before it would change its number.
        /// </summary>
        unknownFutureValue,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum meetingChatMode
    {

        enabled,
        disabled,
        limited,
        unknownFutureValue,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum onlineMeetingPresenters
    {

        everyone,
        organization,
        roleIsPresenter,
        organizer,
        unknownFutureValue,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum onlineMeetingRole
    {

        attendee,
        presenter,
        producer,
        unknownFutureValue,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum recurrencePatternType
    {

        /// <summary>
        /// daily is 0 and relativeYearly is 5.
        /// </summary>
        daily,
        weekly,
        absoluteMonthly,
        relativeMonthly,
        absoluteYearly,
        relativeYearly,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum recurrenceRangeType
    {

        /// <summary>
        /// endDate is 0, so an unset range type reads as endDate.
        /// </summary>
        endDate,
        noEnd,
        numbered,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum weekIndex
    {

        /// <summary>
        /// first is 0, not 1, and last is 4, so these are position codes rather than week numbers.
        /// </summary>
        first,
        second,
        third,
        fourth,
        last,
    }

    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum broadcastMeetingAudience
    {

        /// <summary>
        /// everyone is 0 and unknownFutureValue is 3.
        /// </summary>
        everyone,
        organization,
        roleIsAttendee,
        unknownFutureValue,
    }
}
