using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Policy;

namespace JalvoNo
{
    /// <summary>
    /// Microsoft Teams Meeting Event structures and support classes
    /// </summary>

    /// <summary>
    /// Information about an online meeting at a video conferencing service provider, such as Microsoft Teams.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventOnlineMeetingInfo
    {
        public MSTeamsMeetingEventOnlineMeetingInfo() { }
        /// <summary>
        /// Identifier of the meeting in Skype. Read-only.
        /// </summary>
        [DataMember(Name = "conferenceId", EmitDefaultValue = false)]
        public string ConferenceId { get; set; }
        /// <summary>
        /// The external link that launches the online meeting. Read-only.
        /// </summary>
        [DataMember(Name = "joinUrl", EmitDefaultValue = false)]
        public string JoinUrl { get; set; }

        /// <summary>
        /// All phone numbers associated with the online meeting. Read-only.
        /// </summary>
        [DataMember(Name = "phones", EmitDefaultValue = false)]
        public List<MSTeamsMeetingEventOnlineMeetingPhone> Phones { get; set; }
        /// <summary>
        /// The pre-formatted quick dial for this call. Read-only.
        /// </summary>
        [DataMember(Name = "quickDial", EmitDefaultValue = false)]
        public string QuickDial { get; set; }
        /// <summary>
        /// List of toll-free numbers that are displayed in the meeting invite. Read-only.
        /// </summary>
        [DataMember(Name = "tollFreeNumbers", EmitDefaultValue = false)]
        public List<string> TollFreeNumbers { get; set; }
        /// <summary>
        /// The toll number that can be used to call in. Read-only.
        /// </summary>
        [DataMember(Name = "tollNumber", EmitDefaultValue = false)]
        public string TollNumber { get; set; }

    }
    /// <summary>
    /// MS Teams Meeting Event Online Metings  Phone
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventOnlineMeetingPhone
    {
        public MSTeamsMeetingEventOnlineMeetingPhone() { }

        /// <summary>
        /// 	The phone number. Read-only.
        /// </summary>
        [DataMember(Name = "number", EmitDefaultValue = false)]
        public string Number { get; set; }

        /// <summary>
        /// The type of phone: home, business, or mobile. Read-only.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }
    }



    /// <summary>
    /// 	The recipient of a meeting request or response. Read-only.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventOnlineMeetingRecipient
    {
        public MSTeamsMeetingEventOnlineMeetingRecipient() { }

        /// <summary>
        /// The email address and display name of the recipient.
        /// </summary>
        [DataMember(Name = "emailAddress", EmitDefaultValue = false)]
        public MSTeamsMeetingEventAttendeeNameAddress EmailAddress { get; set; }

    }

    /// <summary>
    /// 	The recurrence pattern for the event.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventRecurrencePattern
    {
        public MSTeamsMeetingEventRecurrencePattern() { }
        /// <summary>
        /// The day of the month on which the event occurs. Required if type is absoluteMonthly or absoluteYearly.
        /// </summary>
        [DataMember(Name = "dayOfMonth", EmitDefaultValue = false)]
        public int DayOfMonth { get; set; }  

        /// <summary>
        /// A collection of the days of the week on which the event occurs. 
        /// The possible values are: sunday, monday, tuesday, wednesday, thursday, friday, saturday. 
        /// If type is relativeMonthly or relativeYearly, and daysOfWeek specifies more than one day, 
        /// the event falls on the first day that satisfies the pattern.
        /// </summary>
        [DataMember(Name = "daysOfWeek", EmitDefaultValue = false)]
        public List<dayOfWeek> DaysOfWeek { get; set; }  

        /// <summary>
        /// The first day of the week. 
        /// The possible values are: sunday, monday, tuesday, wednesday, thursday, friday, saturday. 
        /// Default is sunday. 
        /// Required if type is weekly.
        /// </summary>
        [DataMember(Name = "firstDayOfWeek", EmitDefaultValue = false)]
        public dayOfWeek FirstDayOfWeek { get; set; }  

        /// <summary>
        /// Specifies on which instance of the allowed days specified in daysOfWeek the event occurs, 
        /// counted from the first instance in the month. 
        /// The possible values are: first, second, third, fourth, last. 
        /// Default is first. Optional and used if type is relativeMonthly or relativeYearly.
        /// </summary>
        [DataMember(Name = "index", EmitDefaultValue = false)]
        public weekIndex Index { get; set; }  

        /// <summary>
        /// The number of units between occurrences, where units can be in days, weeks, months, or years, depending on the type. 
        /// Required.
        /// </summary>
        [DataMember(Name = "interval", EmitDefaultValue = false)]
        public int Interval { get; set; }  

        /// <summary>
        /// The recurrence pattern type: 
        /// daily, weekly, absoluteMonthly, relativeMonthly, absoluteYearly, relativeYearly. 
        /// Required.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public recurrencePatternType Type { get; set; }
    }

    /// <summary>
    /// The date range over which a recurring event repeats.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventRecurrenceRange
    {
        public MSTeamsMeetingEventRecurrenceRange() { }
        /// <summary>
        /// 	The date to start applying the recurrence pattern. 
        /// The first occurrence is on or after this date. Required.
        /// </summary>
        [DataMember(Name = "startDate", EmitDefaultValue = false)]
        public MSTeamsMeetingEventTime StartDate { get; set; }


        /// <summary>
        /// The date to stop applying the recurrence pattern. 
        /// Depending on the recurrence pattern of the event, 
        /// the last occurrence of the meeting may not be this date.
        /// Required if type is endDate.
        /// </summary>
        [DataMember(Name = "endDate", EmitDefaultValue = false)]
        public MSTeamsMeetingEventTime EndDate { get; set; }
    }  

    /// <summary>
    /// The recurrence pattern and range for an event.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventPatternedRecurrence
    {
        public MSTeamsMeetingEventPatternedRecurrence() { }
        /// <summary>
        /// The frequency of an event. For access to received events, 
        /// this property is the frequency as defined for the user's mailbox time zone. 
        /// For setting or updating an event, this is the frequency as defined for the time zone 
        /// set in the MailboxSettings.TimeZone property of the event's organizer.
        /// </summary>
        [DataMember(Name = "pattern", EmitDefaultValue = false)]
        public MSTeamsMeetingEventRecurrencePattern Pattern { get; set; }


        /// <summary>
        /// The duration of an event. For access to received events, 
        /// this property is the range as defined for the user's mailbox time zone. 
        /// For creating or updating an event, this is the range as defined for 
        /// the time zone set in the MailboxSettings.TimeZone property of the event's organizer.
        /// </summary>
        [DataMember(Name = "range", EmitDefaultValue = false)]
        public MSTeamsMeetingEventRecurrenceRange Range { get; set; }

        /// <summary>
        /// The number of times an event repeats. These occurrences may or 
        /// may not be on consecutive days depending on the recurrence pattern.
        /// </summary>
        [DataMember(Name = "numberOfOccurrences", EmitDefaultValue = false)]
        public int NumberOfOccurrences { get; set; }

        /// <summary>
        /// The time zone for the recurrence pattern. 
        /// Supported Vaule = "UTC"
        /// </summary>
        [DataMember(Name = "recurrenceTimeZone", EmitDefaultValue = false)]
        public string RecurrenceTimeZone { get; set; }

        /// <summary>
        /// The recurrence range. The possible values are: endDate, noEnd, numbered.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public recurrenceRangeType Type { get; set; }
    }

    /// <summary>
    /// The geographic coordinates and elevation of the location.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventLocationOutlookGeoCoordinates
    {
        public MSTeamsMeetingEventLocationOutlookGeoCoordinates() { }
        /// <summary>
        /// The accuracy of the latitude and longitude. As an example, the accuracy value '20' means that the phone is within 20 meters of the actual position.
        /// </summary>
        [DataMember(Name = "accuracy", EmitDefaultValue = false)]
        public double Accuracy { get; set; }  

        /// <summary>
        /// The altitude of the location.
        /// </summary>
        [DataMember(Name = "altitude", EmitDefaultValue = false)]
        public double Altitude { get; set; }  

        /// <summary>
        /// The accuracy of the altitude.
        /// </summary>
        [DataMember(Name = "altitudeAccuracy", EmitDefaultValue = false)]
        public double AltitudeAccuracy { get; set; }  

        /// <summary>
        /// The latitude of the location.
        /// </summary>
        [DataMember(Name = "latitude", EmitDefaultValue = false)]
        public double Latitude { get; set; }  

        /// <summary>
        /// The longitude of the location.
        /// </summary>
        [DataMember(Name = "longitude", EmitDefaultValue = false)]
        public double Longitude { get; set; }  
    }
  

    /// <summary>
    /// The address of the location.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventLocationPhysicalAddress
    {
        public MSTeamsMeetingEventLocationPhysicalAddress() { }

        /// <summary>
        /// The city.
        /// </summary>
        [DataMember(Name = "city", EmitDefaultValue = false)]
        public string City { get; set; }  

        /// <summary>
        /// The country or region. 
        /// It can be a two or three letter country code or a full country or region name.
        /// </summary>
        [DataMember(Name = "countryOrRegion", EmitDefaultValue = false)]
        public string CountryOrRegion { get; set; }  

        /// <summary>
        /// The postal code.
        /// </summary>
        [DataMember(Name = "postalCode", EmitDefaultValue = false)]
        public string PostalCode { get; set; }  

        /// <summary>
        /// The state.
        /// </summary>
        [DataMember(Name = "state", EmitDefaultValue = false)]
        public string State { get; set; }  

        /// <summary>
        /// The street.
        /// </summary>
        [DataMember(Name = "street", EmitDefaultValue = false)]
        public string Street { get; set; }  
    }  

    /// <summary>
    /// Information about a location.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEventLocation
    {
        public MSTeamsMeetingEventLocation() { }
        /// <summary>
        /// The street address of the location.
        /// </summary>
        [DataMember(Name = "address", EmitDefaultValue = false)]
        public MSTeamsMeetingEventLocationPhysicalAddress Address { get; set; }

        /// <summary>
        /// The geographic coordinates and elevation of the location. 
        /// Can be used with Microsoft Graph services, such as finding meetings rooms by location.
        /// </summary>
        [DataMember(Name = "coordinates", EmitDefaultValue = false)]
        public MSTeamsMeetingEventLocationOutlookGeoCoordinates Coordinates { get; set; }  

        /// <summary>
        /// Required. 
        /// The name associated with the location.
        /// </summary>
        [DataMember(Name = "displayName", EmitDefaultValue = false)]
        public string DisplayName { get; set; }  

        /// <summary>
        /// The email address of the location.
        /// </summary>
        [DataMember(Name = "locationEmailAddress", EmitDefaultValue = false)]
        public string LocationEmailAddress { get; set; }  

        /// <summary>
        /// Optional URI representing the location.
        /// </summary>
        [DataMember(Name = "locationUri", EmitDefaultValue = false)]
        public string LocationUri { get; set; }  

        /// <summary>
        /// The type of location. The possible values are: default, conferenceRoom, homeAddress, businessAddress, geoCoordinates, streetAddress, hotel, restaurant, localBusiness, postalAddress. Read-only.
        /// </summary>
        [DataMember(Name = "locationType", EmitDefaultValue = false)]
        public string LocationType { get; set; }  

        /// <summary>
        /// For internal use only.
        /// </summary>
        [DataMember(Name = "uniqueId", EmitDefaultValue = false)]
        public string UniqueId { get; set; }  

        /// <summary>
        /// For internal use only.
        /// </summary>
        [DataMember(Name = "uniqueIdType", EmitDefaultValue = false)]
        public string UniqueIdType { get; set; }
    }



    /// <summary>
    /// The MS Teams meeting class
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingEvent
    {
        public MSTeamsMeetingEvent() { }
        /// <summary>
        /// The text of the event's subject line.
        /// </summary>
        [DataMember(Name = "subject", EmitDefaultValue = false)]
        public string Subject { get; set; }  

        /// <summary>
        /// The body of the message.
        /// </summary>
        [DataMember(Name = "body", EmitDefaultValue = false)]
        public MSTeamsMeetingEventItemBody Body { get; set; }  

        /// <summary>
        /// The text in the event's body.
        /// </summary>
        [DataMember(Name = "bodyPreview", EmitDefaultValue = false)]
        public string BodyPreview { get; set; }  

        /// <summary>
        /// The categories associated with the event.
        /// </summary>
        [DataMember(Name = "categories", EmitDefaultValue = false)]
        public List<string> Categories { get; set; }  

        /// <summary>
        /// Identifies the version of the event object. 
        /// Every time the event is changed, ChangeKey changes as well. 
        /// This allows Exchange to apply changes to the correct version 
        /// of the object. 
        /// </summary>
        [DataMember(Name = "changeKey", EmitDefaultValue = false)]
        public string ChangeKey { get; set; }  

        /// <summary>
        /// The date and time the event was created
        /// </summary>
        [DataMember(Name = "createdDateTime", EmitDefaultValue = false)]
        public string CreatedDateTime { get; set; }  

        /// <summary>
        /// The date and time that event was last modified.
        /// </summary>
        [DataMember(Name = "lastModifiedDateTime", EmitDefaultValue = false)]
        public string LastModifiedDateTime { get; set; }  

        /// <summary>
        /// The start time of the event.
        /// </summary>
        [DataMember(Name = "start", EmitDefaultValue = false)]
        public MSTeamsMeetingEventTime Start { get; set; }  


        /// <summary>
        /// The end time of the event.
        /// </summary>
        [DataMember(Name = "end", EmitDefaultValue = false)]
        public MSTeamsMeetingEventTime End { get; set; }

        /// <summary>
        /// The location of the event.
        /// </summary>
        [DataMember(Name = "location", EmitDefaultValue = false)]
        public MSTeamsMeetingEventLocation Location { get; set; } 
        
        /// <summary>
        /// The locations where the event is held.
        /// Equal to [{Location}, "", ...]
        /// </summary>
        [DataMember(Name = "locations", EmitDefaultValue = false)]
        public List<string> Locations { get; set; }  

        /// <summary>
        /// The collection of attendees for the event.
        /// </summary>
        [DataMember(Name = "attendees", EmitDefaultValue = false)]
        public List<MSTeamsMeetingEventAttendee> Attendees { get; set; }  

        /// <summary>
        /// true if the event allows attendee to propose new time, else false
        /// Function parameter as Boolean, ok that false mean not specified
        /// </summary>
        [DataMember(Name = "allowNewTimeProposals", EmitDefaultValue = false)]
        public bool AllowNewTimeProposals { get; set; }  

        /// <summary>
        /// Set to true if the event has attachments.
        /// </summary>
        [DataMember(Name = "hasAttachments", EmitDefaultValue = false)]
        public bool HasAttachments { get; set; }  

        /// <summary>
        /// When set to true, each attendee only sees themselves on the meeting request and meeting in their calendar.
        /// </summary>
        [DataMember(Name = "hideAttendees", EmitDefaultValue = false)]
        public bool HideAttendees { get; set; }  

        /// <summary>
        /// Set to true if this is an online meeting. Default is false.
        /// </summary>
        [DataMember(Name = "isOnlineMeeting", EmitDefaultValue = false)]
        public bool IsOnlineMeeting { get; set; }  

        /// <summary>
        /// Set to true if the event lasts all day. 
        /// </summary>
        [DataMember(Name = "isAllDay", EmitDefaultValue = false)]
        public bool IsAllDay { get; set; }  

        /// <summary>
        /// Set to true if the event has been canceled. Read only.
        /// </summary>
        [DataMember(Name = "isCancelled", EmitDefaultValue = false)]
        public bool IsCancelled { get; set; }  

        /// <summary>
        /// Indicates whether the event has been updated in the Draft folder and 
        /// needs to be sent
        /// Read only.
        /// </summary>
        [DataMember(Name = "isDraft", EmitDefaultValue = false)]
        public bool IsDraft { get; set; }  

        /// <summary>
        /// Set to true if the calendar owner (specified by the owner property of the calendar) is the organizer of the event (identified by the organizer property of the event). It also applies if a delegate organized the event on behalf of the owner. Read only.
        /// </summary>
        [DataMember(Name = "isOrganizer", EmitDefaultValue = false)]
        public bool IsOrganizer { get; set; }  

        /// <summary>
        /// Set to true if an alert is set to remind the user of the event. 
        /// </summary>
        [DataMember(Name = "isReminderOn", EmitDefaultValue = false)]
        public bool IsReminderOn { get; set; }  

        /// <summary>
        /// Gets the provider of the online meeting. The possible values are: teamsForBusiness, skypeForBusiness, skypeForConsumer, unknown. Read-only.
        /// </summary>
        [DataMember(Name = "onlineMeetingProvider", EmitDefaultValue = false)]
        public string OnlineMeetingProvider { get; set; }  

        /// <summary>
        /// WebLink for skypeForConsumer, to be deprecated later in favor of OnlineMeetingInfo.joinUrl. Read-only.
        /// </summary>
        [DataMember(Name = "onlineMeetingUrl", EmitDefaultValue = false)]
        public string OnlineMeetingUrl { get; set; }

        /// <summary>
        /// The organizer of the event.
        /// </summary>
        [DataMember(Name = "organizer", EmitDefaultValue = false)]
        public MSTeamsMeetingEventOnlineMeetingRecipient Organizer { get; set; }  

        /// <summary>
        /// A unique identifier for an event across calendars. This ID is 
        /// different from the one generated and used by Microsoft Exchange, 
        /// which identifies an event in a calendar. 
        /// The value of the ICalUId is the same among instances of an event 
        /// in different calendars. 
        /// Note: When a meeting update is sent out, this field is reset. 
        /// This means that an iCalUid cannot be used to search for a specific 
        /// event to modify.
        /// </summary>
        [DataMember(Name = "iCalUId", EmitDefaultValue = false)]
        public string ICalUId { get; set; }

        /// <summary>
        /// Unique identifier for the event. 
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// The importance of the event: Low, Normal, High.
        /// </summary>
        [DataMember(Name = "importance", EmitDefaultValue = false)]
        public string Importance { get; set; }

	    /// <summary>
        /// Entry point for launching an online meeting in Skype for Business, Teams or Skype.
        /// </summary>
        [DataMember(Name = "onlineMeeting", EmitDefaultValue = false)]
        public MSTeamsMeetingEventOnlineMeetingInfo OnlineMeeting { get; set; }


	    /// <summary>
        /// The time zone when the original event began.  
        /// </summary>
        [DataMember(Name = "originalStartTimeZone", EmitDefaultValue = false)]
        public string OriginalStartTimeZone { get; set; }

        /// <summary>
        /// The time zone when the original event ended.
        /// </summary>
        [DataMember(Name = "originalEndTimeZone", EmitDefaultValue = false)]
        public string OriginalEndTimeZone { get; set; }

        /// <summary>
        /// The original start time.
        /// </summary>
        [DataMember(Name = "originalStart", EmitDefaultValue = false)]
        public string OriginalStart { get; set; }

        /// <summary>
        /// The recurrence pattern for the event.
        /// </summary>
        [DataMember(Name = "recurrence", EmitDefaultValue = false)]
        public MSTeamsMeetingEventPatternedRecurrence Recurrence { get; set; }

	    /// <summary>
	    /// Reminder minutes before start time.
	    /// </summary>
        [DataMember(Name = "reminderMinutesBeforeStart", EmitDefaultValue = false)]
        public int ReminderMinutesBeforeStart { get; set; }

       

        /// <summary>
        /// Set to true if the sender would like to get a response when the recipient 
        /// accepts or declines an event request.
        /// </summary>
        [DataMember(Name = "responseRequested", EmitDefaultValue = false)]
        public bool ResponseRequested { get; set; }

        /// <summary>
        /// Gets the attendee's response (none, accepted, declined) for the event and 
        /// the time the response was returned.
        /// </summary>
        [DataMember(Name = "responseStatus", EmitDefaultValue = false)]
        public MSTeamsMeetingEventResponseStatus Status { get; set; }

        /// <summary>
        /// Supported values: normal, personal, private, confidential.
        /// </summary>
        [DataMember(Name = "sensitivity", EmitDefaultValue = false)]
        public string Sensitivity { get; set; }

        /// <summary>
        /// The ID for the recurring series master item, if this event is part of a recurring series.
        /// </summary>
        [DataMember(Name = "seriesMasterId", EmitDefaultValue = false)]
        public string SeriesMasterId { get; set; } 

        /// <summary>
        /// The status to show. The possible values are: free, tentative, busy, oof, 
        /// workingElsewhere, unknown.
        /// </summary>
        [DataMember(Name = "showAs", EmitDefaultValue = false)]
        public string ShowAs { get; set; }

        /// <summary>
        ///  A custom identifier specified by a client app for the server to 
        ///  avoid redundant POST operations in case of client retries.
        /// </summary>
        [DataMember(Name = "transactionId", EmitDefaultValue = false)]
        public string TransactionId { get; set; } 

        /// <summary>
        /// The event type. The possible values are: singleInstance, occurrence, exception, seriesMaster. 
        /// Default is type is singleInstance.Specified only if the user is the organizer of the event. 
        /// Read-only.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// The URL to open the event in Outlook on the web.
        /// </summary>
        [DataMember(Name = "webLink", EmitDefaultValue = false)]
        public string WebLink { get; set; }
    }

    /// <summary>
    /// Contains Microsoft Teams meeting information.
    /// </summary>
    [Serializable]
    [DataContract]
   public class MSTeamsAudioConferencing
    {
        public MSTeamsAudioConferencing() { }

        /// <summary>
        /// Conference ID for the Teams meeting; read only.
        /// </summary>
        [DataMember(Name = "conferenceId", EmitDefaultValue = false)]
        public string ConferenceId { get; set; }  

        /// <summary>
        /// The dial-in URL for the Teams meeting; read only.
        /// </summary>
        [DataMember(Name = "dialinUrl", EmitDefaultValue = false)]
        public string DialinUrl { get; set; }  

        /// <summary>
        /// Toll-free numbers for the Teams meeting; read only.
        /// </summary>
        [DataMember(Name = "tollFreeNumbers", EmitDefaultValue = false)]
        public List<string> TollFreeNumbers { get; set; }  

        /// <summary>
        /// Toll numbers for the Teams meeting; read only.
        /// </summary>
        [DataMember(Name = "tollNumbers", EmitDefaultValue = false)]
        public List<string> TollNumbers { get; set; }
    }

    [Serializable]
    [DataContract]
    public class MSTeamsBroadcastMeetingCaptionSettings
    {
        public MSTeamsBroadcastMeetingCaptionSettings () { }

        /// <summary>
        ///  Indicates whether captions are enabled for this broadcast meeting; if true, 
        ///  the meeting captions will be enabled, or otherwise disabled.
        /// </summary>
        [DataMember(Name = "isCaptionEnabled", EmitDefaultValue = false)]
        public bool IsCaptionEnabled { get; set; }  

        /// <summary>
        /// The spoken language; this is a language code following the 
        /// BCP 47 language tag standard. Examples include "en-US" and "fr-FR". 
        /// </summary>
        [DataMember(Name = "spokenLanguage", EmitDefaultValue = false)]
        public string SpokenLanguage { get; set; }  

        /// <summary>
        /// A collection of additional language codes following BCP 47 language tag standard 
        /// for live translations. Examples include "en-US" and "fr-FR".
        /// </summary>
        [DataMember(Name = "translationLanguages", EmitDefaultValue = false)]
        public List<string> TranslationLanguages { get; set; }
    }

    /// <summary>
    /// Contains properties associated with a broadcast meeting.
    /// Microsoft Teams meeting that can be held for a larger audience than regular meetings. 
    /// Broadcast meetings focus more on presenting content using a "producer", with up to 10,000 attendees.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsBroadcastMeetingSettings
    {
        public MSTeamsBroadcastMeetingSettings() { }

        /// <summary>
        /// Specifies the audience for the broadcast meeting, accepts the 
        /// values of organization, federated, and everyone.
        /// </summary>
        [DataMember(Name = "allowedAudience", EmitDefaultValue = false)]
        public string AllowedAudience { get; set; }  

        /// <summary>
        /// Specifies the settings for captions, for example if they are enabled and which 
        /// spoken and translation languages are being used, if any.
        /// </summary>
        [DataMember(Name = "captions", EmitDefaultValue = false)]
        public MSTeamsBroadcastMeetingCaptionSettings Captions { get; set; }  

        /// <summary>
        /// Indicates whether the meeting is being recorded; if false, meeting recording can be enabled, or otherwise disabled.
        /// </summary>
        [DataMember(Name = "isRecordingEnabled", EmitDefaultValue = false)]
        public bool IsRecordingEnabled { get; set; }

        /// <summary>
        /// Indicates whether the meeting generates an attendee report.
        /// </summary>
        [DataMember(Name = "isAttendeeReportEnabled", EmitDefaultValue = false)]
        public bool IsAttendeeReportEnabled { get; set; } 

        /// <summary>
        /// Indicates whether the meeting allows questions and answers. 
        /// </summary>
        [DataMember(Name = "isQuestionAndAnswerEnabled", EmitDefaultValue = false)]
        public bool IsQuestionAndAnswerEnabled { get; set; } 

        /// <summary>
        /// Specifies if the media content of a broadcast meeting can be requested and played on demand. no value is read-only
        /// </summary>
        [DataMember(Name = "isVideoOnDemandEnabled", EmitDefaultValue = false)]
        public bool IsVideoOnDemandEnabled { get; set; }
    }


    [Serializable]
    [DataContract]
    public class MSTeamsChatInfo
    {

        public MSTeamsChatInfo() { }

        /// <summary>
        /// The unique identifier for a message in a Microsoft Teams channel.
        /// </summary>
        [DataMember(Name = "messageId", EmitDefaultValue = false)]
        public string MessageId { get; set; } 

        /// <summary>
        /// The ID of the reply message.
        /// </summary>
        [DataMember(Name = "replyChainMessageId", EmitDefaultValue = false)]
        public string ReplyChainMessageId { get; set; } 

        /// <summary>
        /// The unique identifier for a thread in Microsoft Teams.
        /// </summary>
        [DataMember(Name = "threadId", EmitDefaultValue = false)]
        public string ThreadId { get; set; }
    }

    /// <summary>
    /// Specifies which participants aren't required to wait in the lobby, for example members 
    /// of the organizer's organization are added to this list, if users from other organizations 
    /// are added, they will be unable to enter the meeting unless they were admitted from the lobby.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsLobbyBypassSettings
    {

        public MSTeamsLobbyBypassSettings() { }
        /// <summary>
        /// Specifies which users will bypass the lobby. 
        /// Possible values are: everyone, organization, organizationAndFederated, 
        /// organizer, and invitedUsers, when someone that is not admitted on the 
        /// online meeting authenticates to join, they will be sent to a lobby by default. 
        /// When they are in a lobby, organizers and coorganizers will have the option to 
        /// allow or deny their requests to join the meeting.
        /// </summary>
        [DataMember(Name = "scope", EmitDefaultValue = false)]
        public string Scope { get; set; }

        /// <summary>
        /// When enabled, users dialing in will bypass the lobby. By default, users dialing in are sent to a lobby.
        /// </summary>
        [DataMember(Name = "isDialInBypassEnabled", EmitDefaultValue = false)]
        public bool IsDialInBypassEnabled { get; set; }
    }


    /// <summary>
    /// The identity of entities such as users, applications, and devices.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsIdentity
    {
        public MSTeamsIdentity() { }
        /// <summary>
        /// The identity's display name.
        /// </summary>
        [DataMember(Name = "displayName", EmitDefaultValue = false)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Unique identifier for the identity.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string Id { get; set; }
    }

    /// <summary>
    /// A keyed collection of identity resources. This can be used to associate multiple identity resources with in single resource.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsIdentitySet
    {

        public MSTeamsIdentitySet() { }

        /// <summary>
        /// The application associated with this action.
        /// </summary>
        [DataMember(Name = "application", EmitDefaultValue = false)]
        public MSTeamsIdentity Application { get; set; }

        /// <summary>
        /// The device associated with this action.
        /// </summary>
        [DataMember(Name = "device", EmitDefaultValue = false)]
        public MSTeamsIdentity Device { get; set; }

        /// <summary>
        /// The user associated with this action.
        /// </summary>
        [DataMember(Name = "user", EmitDefaultValue = false)]
        public MSTeamsIdentity User { get; set; }
    }

    /// <summary>
    /// Represents a participant in a Teams meeting
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingParticipantInfo
    {
        public MSTeamsMeetingParticipantInfo() { }

        [DataMember(Name = "identity", EmitDefaultValue = false)]
        public MSTeamsIdentitySet Identity { get; set; }

        [DataMember(Name = "upn", EmitDefaultValue = false)]
        public string Upn { get; set; }

        /// <summary>
        /// Role of the user in the Teams meeting. The possible values are:  
        /// attendee and presenter (for example, producer).
        /// </summary>
        [DataMember(Name = "role", EmitDefaultValue = false)]
        public string Role { get; set; }
    }

    /// <summary>
    /// Represents the participants in a Teams meeting
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsMeetingParticipants
    {
        public MSTeamsMeetingParticipants() { }

        /// <summary>
        /// List of attendees in the Teams meeting
        /// </summary>
        [DataMember(Name = "attendees", EmitDefaultValue = false)]
        public List<MSTeamsMeetingParticipantInfo> Attendees { get; set; }
        /// <summary>
        /// Organizer of the Teams meeting
        /// </summary>
        [DataMember(Name = "organizer", EmitDefaultValue = false)]
        public MSTeamsMeetingParticipantInfo Organizer { get; set; }
    }


    /// <summary>
    /// Represents the OnlineMeeting
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsOnlineMeeting
    {
        public MSTeamsOnlineMeeting() { }
        /// <summary>
        /// Specifies who is allowed to present in the meeting, accepts the 
        /// values of everyone, organization, federated, and everyoneInCompany.
        /// </summary>
        [DataMember(Name = "allowedPresenters", EmitDefaultValue = false)]
        public string AllowedPresenters { get; set; }

        /// <summary>
        /// If attendees should be capable of enabling their camera when joining the meeting
        /// </summary>
        [DataMember(Name = "allowAttendeeToEnableCamera", EmitDefaultValue = false)]
        public bool AllowAttendeeToEnableCamera { get; set; }

        /// <summary>
        /// If attendees should be capable of enabling their mics when joining the meeting
        /// </summary>
        [DataMember(Name = "allowAttendeeToEnableMic", EmitDefaultValue = false)]
        public bool AllowAttendeeToEnableMic { get; set; }
         /// <summary>
         /// Determines which participants are allowed to use the meeting chat, 
         /// accepts the values of enabled, disabled and limited.
         /// </summary>
        [DataMember(Name = "allowMeetingChat", EmitDefaultValue = false)]
        public string AllowMeetingChat { get; set; }

        /// <summary>
        /// If attendees (regardless of role) are capable of changing their display name.
        /// </summary>
        [DataMember(Name = "allowParticipantsToChangeName", EmitDefaultValue = false)]
        public bool AllowParticipantsToChangeName { get; set; }

        /// <summary>
        /// If reactions are enabled in the meetings.
        /// </summary>
        [DataMember(Name = "allowTeamworkReactions", EmitDefaultValue = false)]
        public bool AllowTeamworkReactions { get; set; }

        /// <summary>
        /// Gets the meeting attendance report of an online meeting. Read-only.
        /// </summary>
        [DataMember(Name = "attendeeReport", EmitDefaultValue = false)]
        public Stream AttendeeReport { get; set; }

        /// <summary>
        /// Represents the audio conferencing information of a Teams meeting.
        /// </summary>
        [DataMember(Name = "audioConferencing", EmitDefaultValue = false)]
        public MSTeamsAudioConferencing  AudioConferencing { get; set; }

        /// <summary>
        /// Represents the customized settings for a broadcast meeting. This parameter 
        /// is ignored when creating an online meeting with the IsBroadcast parameter set to false.
        /// </summary>
        [DataMember(Name = "broadcastSettings", EmitDefaultValue = false)]
        public MSTeamsBroadcastMeetingSettings BroadcastSettings { get; set; }

        /// <summary>
        /// Represents the chat information of a Teams meeting.
        /// </summary>
        [DataMember(Name = "chatInfo", EmitDefaultValue = false)]
        public MSTeamsChatInfo  ChatInfo { get; set; }


        /// <summary>
        /// The meeting creation time in UTC. Read-only.
        /// </summary>
        [DataMember(Name = "creationDateTime", EmitDefaultValue = false)]
        public string CreationDateTime { get; set; }

        /// <summary>
        /// The meeting end time in UTC
        /// </summary>
        [DataMember(Name = "endDateTime", EmitDefaultValue = false)]
        public string EndDateTime { get; set; }

        /// <summary>
        /// The unique identifier for an online meeting. Read-only.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// If the meeting is a broadcast meeting.
        /// </summary>
        [DataMember(Name = "isBroadcast", EmitDefaultValue = false)]
        public bool IsBroadcast { get; set; }

        /// <summary>
        /// If users entering or leaving a meeting cause Teams to play 
        /// sounds and present captions for announcement. 
        /// </summary>
        [DataMember(Name = "isEntryExitAnnounced", EmitDefaultValue = false)]
        public bool isEntryExitAnnounced { get; set; }

        /// <summary>
        /// The joining information that is sent to participants In the form of a meeting invitation.  
        /// The maximum length for the content body is 4KB.
        /// </summary>
        [DataMember(Name = "joinInformation", EmitDefaultValue = false)]
        public MSTeamsMeetingEventItemBody JoinInformation { get; set; }


        /// <summary>
        /// Response to update on the display of join information in the meeting invitation.
        /// </summary>
        [DataMember(Name = "joinMeetingIdSettings", EmitDefaultValue = false)]
        public MSTeamsJoinMeetingIdSettings JoinMeetingIdSettings { get; set; }

        /// <summary>
        /// The join URL of the online meeting. Read-only.
        /// </summary>
        [DataMember(Name = "joinWebUrl", EmitDefaultValue = false)]
        public string JoinWebUrl { get; set; }

        /// <summary>
        /// Specifies which users will bypass the lobby. 
        /// Possible values are: everyone, organization, organizationAndFederated, 
        /// organizer, and invitedUsers, when someone that is not admitted on the 
        /// online meeting authenticates to join, they will be sent to a lobby by default. 
        /// When they are in a lobby, organizers and coorganizers will have the option to 
        /// allow or deny their requests to join the meeting.
        /// </summary>
        [DataMember(Name = "lobbyBypassSettings", EmitDefaultValue = false)]
        public MSTeamsLobbyBypassSettings  LobbyBypassSettings { get; set; }


        /// <summary>
        /// Represents the participants in a Teams meeting.
        /// </summary>
        [DataMember(Name = "participants", EmitDefaultValue = false)]
        public MSTeamsMeetingParticipants Participants { get; set; }
   
        /// <summary>
        /// If the meeting will be recorded.
        /// </summary>
        [DataMember(Name = "recordAutomatically", EmitDefaultValue = false)]
        public bool RecordAutomatically { get; set; }

        /// <summary>
        /// The meeting start time in UTC.
        /// Note: Currently, if the meeting end time is to be changed via a PATCH request, 
        /// the value of the startDateTime should be exactly the same as the current one.
        /// </summary>
        [DataMember(Name = "startDateTime", EmitDefaultValue = false)]
        public string StartDateTime { get; set; }

        /// <summary>
        /// The subject of the online meeting.
        /// </summary>
        [DataMember(Name = "subject", EmitDefaultValue = false)]
        public string Subject { get; set; }

        /// <summary>
        /// Conference ID for the online meeting; read only.
        /// </summary>
        [DataMember(Name = "videoTeleconferenceId", EmitDefaultValue = false)]
        public string VideoTeleconferenceId { get; set; }
    }


    /// <summary>
    /// Represents the OnlineMeeting structures when there is only one online meeting.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MSTeamsOnlineMeetingListOfOne
    {
        public MSTeamsOnlineMeetingListOfOne() { }

        /// <summary>
        /// Represents the OnlineMeeting when there is only one online meeting.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = false)]
        public List<MSTeamsOnlineMeeting> value { get; set; }
    }
}
