/*
 * Exposes a set of Teams meeting data types from JalvoNo through COM-visible classes, each
 * deriving from its data type and implementing a matching interface. Most members hide the base
 * property with new and pass the value straight through. The nested members (body, times,
 * recurrence, identities, participants and caption settings) work differently: a get builds a
 * fresh wrapper from the base fields, and a set copies fields back into a base object. Because of
 * that, editing a returned nested object leaves the base data unchanged until the caller assigns
 * it back. A few members, such as Attendees, Location and OnlineMeeting, hand out the base object
 * itself, so edits to those reach the data directly.
 */
using JalvoNo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace GroupWiseFilr
{
    /// <summary>
    /// COM-visible event wrapper. Plain values pass through, nested values leave as detached
    /// wrapper copies, and the Add and Get helpers below fill or read the nested parts from plain
    /// strings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsMeetingEventImpl : MSTeamsMeetingEvent, IMSTeamsMeetingEvent
    {

        /// <summary>
        /// Creates each nested base object up front. The Body, Start, End and Recurrence setters
        /// write into the existing object instead of replacing it, and their getters read its
        /// fields, so without these objects the first get or set would throw
        /// NullReferenceException. The recurrence members also reach into Recurrence.Pattern and
        /// Recurrence.Range, which this constructor does not create.
        /// </summary>
        public MSTeamsMeetingEventImpl() : base()
        {
            base.Body = new MSTeamsMeetingEventItemBody();
            base.Categories = new List<string>();
            base.Start = new MSTeamsMeetingEventTime();
            base.End = new MSTeamsMeetingEventTime();
            base.Locations = new List<string>();
            base.Attendees = new List<MSTeamsMeetingEventAttendee>();
            base.Organizer = new MSTeamsMeetingEventOnlineMeetingRecipient();
            base.OnlineMeeting = new MSTeamsMeetingEventOnlineMeetingInfo();
            base.Status = new MSTeamsMeetingEventResponseStatus();
            base.Recurrence = new MSTeamsMeetingEventPatternedRecurrence();
        }

        public new string Subject
        {
            get => base.Subject;
            set => base.Subject = value;
        }

        /// <summary>
        /// The getter returns a new MSTeamsMeetingEventItemBodyImpl holding the current content and
        /// content type, so editing it does not change the event. The setter copies both fields
        /// into the existing base.Body, and a null value throws.
        /// </summary>
        public new IMSTeamsMeetingEventItemBody Body
        {
            get
            {
                MSTeamsMeetingEventItemBodyImpl rc = new MSTeamsMeetingEventItemBodyImpl();
                rc.Content = base.Body.Content;
                rc.ContentType = base.Body.ContentType;
                return rc;
            }
            set
            {
                base.Body.ContentType = value.ContentType;
                base.Body.Content = value.Content;
            }

        }

        public new string BodyPreview {
            get => base.BodyPreview;
            set => base.BodyPreview = value;
        }

        /// <summary>
        /// Each get builds a new ListStringClass loaded from the base list through Set. The setter
        /// stores whatever value.Get() returns, so value must be non-null.
        /// </summary>
        public new ListStringClass Categories
        {
            get
            { 
                var rc = new ListStringClass();
                rc.Set(base.Categories);
                return rc;
            }
            set => base.Categories = value.Get();
        }

        public new string ChangeKey
        {
            get => base.ChangeKey;
            set => base.ChangeKey = value;
        }
        public new string CreatedDateTime
        {
            get => base.CreatedDateTime;
            set => base.CreatedDateTime = value;
        } 
        public new string LastModifiedDateTime
        {
            get => base.LastModifiedDateTime;
            set => base.LastModifiedDateTime = value;
        } 
        /// <summary>
        /// Works like Body: the getter returns a detached copy of DateTime and TimeZone, and the
        /// setter writes both fields into the current base.Start object.
        /// </summary>
        public new IMSTeamsMeetingEventTime Start
        {
            get {
                var rc = new MSTeamsMeetingEventTimeImpl();
                rc.TimeZone = base.Start.TimeZone;
                rc.DateTime = base.Start.DateTime;
                return rc;
            }
            set
            {
                base.Start.DateTime = value.DateTime;
                base.Start.TimeZone = value.TimeZone;
            }
        }
        /// <summary>
        /// Mirrors Start for base.End: the getter returns a detached copy, and the setter copies
        /// both fields into the existing object.
        /// </summary>
        public new IMSTeamsMeetingEventTime End
        {
            get {
                var rc = new MSTeamsMeetingEventTimeImpl();
                rc.TimeZone = base.End.TimeZone;
                rc.DateTime = base.End.DateTime;
                return rc;
            }
            set
            {
                base.End.DateTime = value.DateTime;
                base.End.TimeZone = value.TimeZone;
            }
        }
        /// <summary>
        /// Returns the base location object itself rather than a copy, so changes made through the
        /// returned object reach the event, unlike Start and End.
        /// </summary>
        public new MSTeamsMeetingEventLocation Location
        {
            get => base.Location;
            set => base.Location = value;
        } 
        /// <summary>
        /// Same wrapping as Categories: a fresh ListStringClass on each get, and the list from
        /// value.Get() on set.
        /// </summary>
        public new ListStringClass Locations
        {
            get 
            {
                ListStringClass rc = new ListStringClass();
                rc.Set(base.Locations);
                return rc;
            }
            set => base.Locations = value.Get();
        }

        /// <summary>
        /// Exposes the base attendee list directly, so adding to the returned list adds to the
        /// event. The setter may store null; AddAttendeeEmailAddressDisplayName recreates the list
        /// in that case.
        /// </summary>
        public new List<MSTeamsMeetingEventAttendee> Attendees
        {
            get => base.Attendees;
            set => base.Attendees = value;
        }

        public new bool AllowNewTimeProposals
        {
            get => base.AllowNewTimeProposals;
            set => base.AllowNewTimeProposals = value;
        }

        public new bool HasAttachments
        {
            get => base.HasAttachments;
            set => base.HasAttachments = value;
        }

        public new bool HideAttendees
        {
            get => base.HideAttendees;
            set => base.HideAttendees = value;
        }

        public new bool IsOnlineMeeting
        {
            get => base.IsOnlineMeeting;
            set => base.IsOnlineMeeting = value;
        }

        public new bool IsAllDay
        {
            get => base.IsAllDay;
            set => base.IsAllDay = value;
        }

        public new bool IsCancelled
        {
            get => base.IsCancelled;
            set => base.IsCancelled = value;
        }

        public new bool IsDraft
        {
            get => base.IsDraft;
            set => base.IsDraft = value;
        } 
        public new bool IsOrganizer
        {
            get => base.IsOrganizer;
            set => base.IsOrganizer = value;
        }
        public new bool IsReminderOn
        {
            get => base.IsReminderOn;
            set => base.IsReminderOn = value;
        }

        public new string OnlineMeetingProvider
        {
            get => base.OnlineMeetingProvider;
            set => base.OnlineMeetingProvider = value;
        }

        public new string OnlineMeetingUrl
        {
            get => base.OnlineMeetingUrl;
            set => base.OnlineMeetingUrl = value;
        }

        /// <summary>
        /// The getter returns the base recipient itself. The setter builds a new recipient and
        /// copies only EmailAddress from value, so any other data on value is not carried over.
        /// </summary>
        public new MSTeamsMeetingEventOnlineMeetingRecipient Organizer
        {
            get => base.Organizer;
            set
            {
                base.Organizer = new MSTeamsMeetingEventOnlineMeetingRecipient();
                base.Organizer.EmailAddress = value.EmailAddress;
            }
        }
        public new string ICalUId
        {
            get => base.ICalUId;
            set => base.ICalUId = value;
        }
        public new string Id
        {
            get => base.Id;
            set => base.Id = value;
        }
        public new string Importance
        {
            get => base.Importance;
            set => base.Importance = value;
        }       
        /// <summary>
        /// Returns and stores the base object itself. Assigning null here makes GetJoinUrl return
        /// an empty string.
        /// </summary>
        public new MSTeamsMeetingEventOnlineMeetingInfo OnlineMeeting
        {
            get => base.OnlineMeeting;
            set => base.OnlineMeeting = value;
        }
        public new string OriginalStartTimeZone
        {
            get => base.OriginalStartTimeZone;
            set => base.OriginalStartTimeZone = value;
        }
        public new string OriginalEndTimeZone
        {
            get => base.OriginalEndTimeZone;
            set => base.OriginalEndTimeZone = value;
        }
        public new string OriginalStart
        {
            get => base.OriginalStart;
            set => base.OriginalStart = value;
        } 
        /// <summary>
        /// The getter builds a detached copy of the whole recurrence: a new pattern, a new range
        /// with new start and end times, and the scalar fields. It reads base.Recurrence.Pattern
        /// and Range without null checks.
        /// </summary>
        public new IMSTeamsMeetingEventPatternedRecurrence Recurrence 
        {
            get {
                var rc = new MSTeamsMeetingEventPatternedRecurrenceImpl();
                rc.Pattern = new MSTeamsMeetingEventRecurrencePatternImpl();
                rc.Pattern.DayOfMonth = base.Recurrence.Pattern.DayOfMonth;
                // This cast and the other enum casts in both accessors convert by underlying
                // number, not by name. A value carries over correctly only where the two enum
                // types number their members alike.
                rc.Pattern.FirstDayOfWeek = (dayOfWeek)base.Recurrence.Pattern.FirstDayOfWeek;

                // Folds the base day list into one bitmask. Each recognised day ORs in its flag,
                // values outside sunday to saturday fall to default and are dropped, and
                // duplicates collapse. For example, [friday, monday, friday] gives monday|friday,
                // and an empty list gives 0.
                dayOfWeekBits daysbit = 0;
                for (int i = 0; i < base.Recurrence.Pattern.DaysOfWeek.Count; i++)
                {
                    switch (base.Recurrence.Pattern.DaysOfWeek.ElementAt(i))
                    {
                        case JalvoNo.dayOfWeek.sunday:
                            {
                                daysbit |= dayOfWeekBits.sunday;
                            }
                            break;
                        case JalvoNo.dayOfWeek.monday:
                            {
                                daysbit |= dayOfWeekBits.monday;
                            }
                            break;
                        case JalvoNo.dayOfWeek.tuesday:
                            {
                                daysbit |= dayOfWeekBits.tuesday;
                            }
                            break;
                        case JalvoNo.dayOfWeek.wednesday:
                            {
                                daysbit |= dayOfWeekBits.wednesday;
                            }
                            break;
                        case JalvoNo.dayOfWeek.thursday:
                            {
                                daysbit |= dayOfWeekBits.thursday;
                            }
                            break;
                        case JalvoNo.dayOfWeek.friday:
                            {
                                daysbit |= dayOfWeekBits.friday;
                            }
                            break;
                        case JalvoNo.dayOfWeek.saturday:
                            {
                                daysbit |= dayOfWeekBits.saturday;
                            }
                            break;
                        default:                            
                            break;
                    }                    
                }
                rc.Pattern.DaysOfWeek = daysbit;
                rc.Pattern.Index = (weekIndex)base.Recurrence.Pattern.Index;
                rc.Pattern.Interval = base.Recurrence.Pattern.Interval;
                rc.Pattern.Type = (recurrencePatternType)base.Recurrence.Pattern.Type;

                // Range dates are copied field by field into new time objects, so
                // base.Recurrence.Range.StartDate and EndDate must both be non-null.
                rc.Range = new MSTeamsMeetingEventRecurrenceRangeImpl();
                rc.Range.StartDate = new MSTeamsMeetingEventTimeImpl();
                rc.Range.StartDate.DateTime = base.Recurrence.Range.StartDate.DateTime;
                rc.Range.StartDate.TimeZone = base.Recurrence.Range.StartDate.TimeZone;
                rc.Range.EndDate = new MSTeamsMeetingEventTimeImpl();
                rc.Range.EndDate.DateTime = base.Recurrence.Range.EndDate.DateTime;
                rc.Range.EndDate.TimeZone = base.Recurrence.Range.EndDate.TimeZone;

                rc.NumberOfOccurrences = base.Recurrence.NumberOfOccurrences;
                rc.RecurrenceTimeZone = base.Recurrence.RecurrenceTimeZone;
                rc.Type = (recurrenceRangeType)base.Recurrence.Type;

                return rc;
            }
            // Writes into the existing base.Recurrence, Pattern, Range, StartDate and EndDate
            // objects rather than replacing them, so all of them must be non-null. It also reads
            // every field of value.Pattern and value.Range, so both must be set.
            set {
                base.Recurrence.Pattern.DayOfMonth = value.Pattern.DayOfMonth;
                base.Recurrence.Pattern.FirstDayOfWeek = (JalvoNo.dayOfWeek)value.Pattern.FirstDayOfWeek;
                // Rebuilds the day list from the bitmask by testing the seven flags in fixed
                // order, sunday to saturday. The list therefore comes out in week order whatever
                // order it held before: monday|friday gives [monday, friday], 0 gives an empty
                // list, and any other bits are ignored.
                base.Recurrence.Pattern.DaysOfWeek = new List<JalvoNo.dayOfWeek>();
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.sunday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.sunday);
                }
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.monday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.monday);
                }
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.tuesday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.tuesday);
                }
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.wednesday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.wednesday);
                }
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.thursday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.thursday);
                }
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.friday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.friday);
                }
                if ((value.Pattern.DaysOfWeek & dayOfWeekBits.saturday) != 0)
                {
                    base.Recurrence.Pattern.DaysOfWeek.Add(JalvoNo.dayOfWeek.saturday);
                }
                base.Recurrence.Pattern.Index = (JalvoNo.weekIndex)value.Pattern.Index; 
                base.Recurrence.Pattern.Interval = value.Pattern.Interval;
                base.Recurrence.Pattern.Type = (JalvoNo.recurrencePatternType)value.Pattern.Type;
                base.Recurrence.Range.StartDate.DateTime = value.Range.StartDate.DateTime;
                base.Recurrence.Range.StartDate.TimeZone = value.Range.StartDate.TimeZone;
                base.Recurrence.Range.EndDate.DateTime = value.Range.EndDate.DateTime;
                base.Recurrence.Range.EndDate.TimeZone = value.Range.EndDate.TimeZone;
                base.Recurrence.NumberOfOccurrences = value.NumberOfOccurrences;
                base.Recurrence.RecurrenceTimeZone = value.RecurrenceTimeZone;
                base.Recurrence.Type = (JalvoNo.recurrenceRangeType)value.Type;
            } 
        }
        public new int ReminderMinutesBeforeStart
        {
            get => base.ReminderMinutesBeforeStart;
            set => base.ReminderMinutesBeforeStart = value;
        }        
        public new bool ResponseRequested
        {
            get => base.ResponseRequested;
            set => base.ResponseRequested = value;
        }

        /// <summary>
        /// The getter returns a new MSTeamsMeetingEventResponseStatusImpl with Response and Time
        /// copied. The setter instead assigns value directly as base.Status rather than copying its
        /// fields.
        /// </summary>
        public new MSTeamsMeetingEventResponseStatusImpl Status
        {
            get {
                var rc = new MSTeamsMeetingEventResponseStatusImpl();
                rc.Response = base.Status.Response;
                rc.Time = base.Status.Time;
                return rc;
            }
            set => base.Status = value;
        }

        public new string Sensitivity
        {
            get => base.Sensitivity;
            set => base.Sensitivity = value;
        }
        public new string SeriesMasterId
        {
            get => base.SeriesMasterId;
            set => base.SeriesMasterId = value;
        } 
        public new string ShowAs
        {
            get => base.ShowAs;
            set => base.ShowAs = value;
        }
        public new string TransactionId
        {
            get => base.TransactionId;
            set => base.TransactionId = value;
        }        
        public new string Type
        {
            get => base.Type;
            set => base.Type = value;
        }
        public new string WebLink
        {
            get => base.WebLink;
            set => base.WebLink = value;
        }

        /// <summary>
        /// Recreates the attendee list if the Attendees setter left it null, then appends a new
        /// attendee with the given address and display name. There is no duplicate check, so adding
        /// the same address twice yields two attendees.
        /// </summary>
        public new void AddAttendeeEmailAddressDisplayName(string Email, string DisplayName)
        {
            if (base.Attendees == null) {
                base.Attendees = new List<MSTeamsMeetingEventAttendee>();
            }

            MSTeamsMeetingEventAttendee attend = new MSTeamsMeetingEventAttendee();
            attend.EmailAddress = new MSTeamsMeetingEventAttendeeNameAddress();
            attend.EmailAddress.Address = Email;
            attend.EmailAddress.DisplayName = DisplayName;
            base.Attendees.Add(attend);
        }

        /// <summary>
        /// Replaces the organizer with a new recipient holding only this address and display name,
        /// discarding anything else on the previous organizer.
        /// </summary>
        public new void AddOrganizerEmailAddressDisplayName(string Email, string DisplayName)
        {
            base.Organizer = new MSTeamsMeetingEventOnlineMeetingRecipient();
            base.Organizer.EmailAddress = new MSTeamsMeetingEventAttendeeNameAddress();
            base.Organizer.EmailAddress.Address = Email;
            base.Organizer.EmailAddress.DisplayName = DisplayName;
        }

        /// <summary>
        /// Returns the organizer's address and display name through ref parameters. Organizer and
        /// its EmailAddress must be non-null, which AddOrganizerEmailAddressDisplayName guarantees.
        /// </summary>
        public new void GetOrganizerEmailAddressDisplayName(ref string Email, ref string DisplayName)
        {
            Email = base.Organizer.EmailAddress.Address;
            DisplayName = base.Organizer.EmailAddress.DisplayName;
        }

        /// <summary>
        /// Replaces base.Body with a new body of content type "text". By contrast, the Body setter
        /// writes into the existing object and takes the content type from its argument.
        /// </summary>
        public new void AddPlainBody(string TextBody) {
            base.Body = new MSTeamsMeetingEventItemBody();
            base.Body.Content = TextBody;
            base.Body.ContentType = "text";
        }

        /// <summary>
        /// Replaces base.Start with a new time object. The string is stored as given without
        /// parsing, and TimeZone is always set to "GMT", whatever zone the caller meant.
        /// </summary>
        public new void AddStartTime(string dtTime)
        {
            base.Start = new MSTeamsMeetingEventTime();
            base.Start.DateTime = dtTime;
            base.Start.TimeZone = "GMT";
        }

        /// <summary>
        /// Same as AddStartTime but for base.End: a new object, the string stored unparsed, and
        /// TimeZone fixed to "GMT".
        /// </summary>
        public new void AddEndTime(string dtTime) {
            base.End = new MSTeamsMeetingEventTime();
            base.End.DateTime = dtTime;
            base.End.TimeZone = "GMT";
        }

        /// <summary>
        /// Returns an empty string only when OnlineMeeting is null. Otherwise it returns JoinUrl as
        /// stored, which may itself be null.
        /// </summary>
        public new string GetJoinUrl() {
            if (base.OnlineMeeting != null) {
                return base.OnlineMeeting.JoinUrl;
            }
            return "";
        }
    }
    #region Audio
    /// <summary>
    /// COM-visible pass-through for audio conferencing data. The number lists are returned and
    /// stored as the same List objects, not wrapped in ListStringClass.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsAudioConferencingImpl : MSTeamsAudioConferencing, IMSTeamsAudioConferencing
    {
        public MSTeamsAudioConferencingImpl()
            : base()
        {            
        }
        public new string ConferenceId
        {
            get => base.ConferenceId;
            set => base.ConferenceId = value;
        }        
        public new string DialinUrl
        {
            get => base.DialinUrl;
            set => base.DialinUrl = value;
        }        
        public new List<string> TollFreeNumbers
        {
            get => base.TollFreeNumbers;
            set => base.TollFreeNumbers = value;
        }
        public new List<string> TollNumbers
        {
            get => base.TollNumbers;
            set => base.TollNumbers = value;
        }
    }
    #endregion
    #region Broadcast
    /// <summary>
    /// COM-visible caption settings. Only TranslationLanguages is converted, through
    /// ListStringClass in the same way as the event's Categories.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsBroadcastMeetingCaptionSettingsImpl : MSTeamsBroadcastMeetingCaptionSettings, IMSTeamsBroadcastMeetingCaptionSettings
    {
        public MSTeamsBroadcastMeetingCaptionSettingsImpl()
            : base()
        {           
        }
        public new bool IsCaptionEnabled
        {
            get => base.IsCaptionEnabled;
            set => base.IsCaptionEnabled = value;
        }
        public new string SpokenLanguage
        {
            get => base.SpokenLanguage;
            set => base.SpokenLanguage = value;
        }

        public new ListStringClass TranslationLanguages
        {
            get
            {
                var rc = new ListStringClass();
                rc.Set(base.TranslationLanguages);
                return rc;
            }
            set => base.TranslationLanguages = value.Get();
        }
    }
    /// <summary>
    /// Broadcast settings wrapper. Captions is reachable two ways, through the copying public
    /// property and through the explicit interface member below.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsBroadcastMeetingSettingsImpl : MSTeamsBroadcastMeetingSettings , IMSTeamsBroadcastMeetingSettings
    {
        public MSTeamsBroadcastMeetingSettingsImpl()
            :base()
        {            
        }

        public new string AllowedAudience
        {
            get => base.AllowedAudience;
            set => base.AllowedAudience = value;
        }
        /// <summary>
        /// The getter builds a detached copy, including a new ListStringClass for the languages,
        /// and reads base.Captions without a null check, so captions must be set first. The setter
        /// replaces base.Captions with a new object filled from value, and
        /// value.TranslationLanguages must be non-null.
        /// </summary>
        public new IMSTeamsBroadcastMeetingCaptionSettings Captions
        {
            get 
            { 
                MSTeamsBroadcastMeetingCaptionSettingsImpl rc = new MSTeamsBroadcastMeetingCaptionSettingsImpl();
                rc.IsCaptionEnabled = base.Captions.IsCaptionEnabled;
                rc.SpokenLanguage = base.Captions.SpokenLanguage;
                var languages = new ListStringClass();
                languages.Set(base.Captions.TranslationLanguages);
                rc.TranslationLanguages = languages;
                return rc;
            }
            set {
                base.Captions = new MSTeamsBroadcastMeetingCaptionSettings();
                base.Captions.IsCaptionEnabled = value.IsCaptionEnabled;
                base.Captions.SpokenLanguage = value.SpokenLanguage;
                base.Captions.TranslationLanguages = value.TranslationLanguages.Get();
            }
        }
        public new bool IsRecordingEnabled
        {
            get => base.IsRecordingEnabled;
            set => base.IsRecordingEnabled = value;
        }
        public new bool IsAttendeeReportEnabled
        {
            get => base.IsAttendeeReportEnabled;
            set => base.IsAttendeeReportEnabled = value;
        }
        public new bool IsQuestionAndAnswerEnabled
        {
            get => base.IsQuestionAndAnswerEnabled;
            set => base.IsQuestionAndAnswerEnabled = value;
        }
        public new bool IsVideoOnDemandEnabled
        {
            get => base.IsVideoOnDemandEnabled;
            set => base.IsVideoOnDemandEnabled = value;
        }

        /// <summary>
        /// Explicit interface member. Callers typed as IMSTeamsBroadcastMeetingSettings get and set
        /// the base caption object itself, not a copy. Their edits reach the settings directly,
        /// while callers typed as the class go through the copying property above.
        /// </summary>
        MSTeamsBroadcastMeetingCaptionSettings IMSTeamsBroadcastMeetingSettings.Captions
        {
            get => base.Captions;
            set => base.Captions = value;
        }
    }
    #endregion
    /// <summary>
    /// COM-visible pass-through for three chat identifiers, with no conversion.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsChatInfoImpl : MSTeamsChatInfo, IMSTeamsChatInfo {

        public MSTeamsChatInfoImpl() : base() {           
        }

        public new string MessageId
        {
            get => base.MessageId;
            set => base.MessageId = value;
        }
        public new string ReplyChainMessageId
        {
            get => base.ReplyChainMessageId;
            set => base.ReplyChainMessageId = value;
        }

        public new string ThreadId
        {
            get => base.ThreadId;
            set => base.ThreadId = value;
        }

    }
    /// <summary>
    /// COM-visible pass-through for lobby bypass scope and dial-in flag, with no conversion.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsLobbyBypassSettingsImpl : MSTeamsLobbyBypassSettings, IMSTeamsLobbyBypassSettings
    {
        public MSTeamsLobbyBypassSettingsImpl()
            : base()
        {            
        }
        public new string Scope
        {
            get => base.Scope;
            set => base.Scope = value;
        }

        public new bool IsDialInBypassEnabled
        {
            get => base.IsDialInBypassEnabled;
            set => base.IsDialInBypassEnabled = value;
        }     
        
    }

    /// <summary>
    /// Single identity with a display name and an id. Set and Get convert to and from the plain
    /// base type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsIdentityImpl : MSTeamsIdentity, IMSTeamsIdentity
    {
        public MSTeamsIdentityImpl()
            : base()
        {           
        }
        public new string DisplayName
        {
            get => base.DisplayName; 
            set => base.DisplayName = value;
        }
        public new string Id
        {
            get => base.Id;
            set => base.Id = value;
        }

        /// <summary>
        /// Copies Id and DisplayName from a base identity through this class's own properties; id
        /// must be non-null.
        /// </summary>
        public void Set(MSTeamsIdentity id)
        {
            Id = id.Id;
            DisplayName = id.DisplayName;
        }

        /// <summary>
        /// Returns a new base identity holding the current values, so later changes to either
        /// object do not affect the other.
        /// </summary>
        public MSTeamsIdentity Get()
        {
            var i = new MSTeamsIdentity();
            i.Id = Id;
            i.DisplayName = DisplayName;
            return i;
        }
    }

    /// <summary>
    /// Holds three identity slots. Each getter returns a new MSTeamsIdentityImpl and reads the base
    /// slot without a null check, so reading an unset slot throws. Each setter replaces the slot
    /// with a new base identity.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsIdentitySetImpl : MSTeamsIdentitySet, IMSTeamsIdentitySet
    {
        public MSTeamsIdentitySetImpl()
            : base()
        {            
        }

        public new IMSTeamsIdentity Application
        {
            get
            {
                MSTeamsIdentityImpl rc = new MSTeamsIdentityImpl();
                rc.DisplayName = base.Application.DisplayName;
                rc.Id = base.Application.Id;
                return rc;
            }
            set
            {
                base.Application = new MSTeamsIdentity();
                base.Application.DisplayName = value.DisplayName;
                base.Application.Id = value.Id;
            }
        }

        public new IMSTeamsIdentity Device
        {
            get
            {
                MSTeamsIdentityImpl rc = new MSTeamsIdentityImpl();
                rc.DisplayName = base.Device.DisplayName;
                rc.Id = base.Device.Id;
                return rc;
            }
            set
            {
                base.Device = new MSTeamsIdentity();
                base.Device.DisplayName = value.DisplayName;
                base.Device.Id = value.Id;
            }
        }

        public new IMSTeamsIdentity User
        {
            get
            {
                MSTeamsIdentityImpl rc = new MSTeamsIdentityImpl();
                rc.DisplayName = base.User.DisplayName;
                rc.Id = base.User.Id;
                return rc;
            }
            set
            {
                base.User = new MSTeamsIdentity();
                base.User.DisplayName = value.DisplayName;
                base.User.Id = value.Id;
            }
        }

        /// <summary>
        /// Copies each slot of ids through a temporary MSTeamsIdentityImpl, whose assignment then
        /// copies again into a fresh base identity, so none of ids' identity objects end up shared
        /// with this set. Any null slot in ids throws inside MSTeamsIdentityImpl.Set.
        /// </summary>
        public void Set(MSTeamsIdentitySet ids)
        {
            var user = new MSTeamsIdentityImpl();
            user.Set(ids.User);
            this.User = user;
            var device = new MSTeamsIdentityImpl();
            device.Set(ids.Device);
            this.Device = device;
            var application = new MSTeamsIdentityImpl();
            application.Set(ids.Application);
            this.Application = application;
        }

        /// <summary>
        /// Builds a new base set. Each slot goes through its copying getter and then Get, so the
        /// result shares no identity object with this set, and an unset slot throws.
        /// </summary>
        public MSTeamsIdentitySet Get()
        {
            var i = new MSTeamsIdentitySet();
            i.User = this.User.Get();
            i.Device = this.Device.Get();
            i.Application = this.Application.Get();
            return i;
        }
    }

    /// <summary>
    /// Participant wrapper. Identity is deep-copied in both directions, while Upn and Role pass
    /// through.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsMeetingParticipantInfoImpl : MSTeamsMeetingParticipantInfo, IMSTeamsMeetingParticipantInfo
    {
        public MSTeamsMeetingParticipantInfoImpl()
            : base()
        {            
        }

        /// <summary>
        /// Copies six fields into three new identity wrappers inside a new set. base.Identity and
        /// all three of its slots must be non-null.
        /// </summary>
        public new IMSTeamsIdentitySet Identity
        {
            get
            {
                MSTeamsIdentitySetImpl rc = new MSTeamsIdentitySetImpl();
                MSTeamsIdentityImpl application = new MSTeamsIdentityImpl();
                MSTeamsIdentityImpl device = new MSTeamsIdentityImpl();
                MSTeamsIdentityImpl user = new MSTeamsIdentityImpl();
                application.DisplayName = base.Identity.Application.DisplayName;
                application.Id = base.Identity.Application.Id;                
                device.DisplayName = base.Identity.Device.DisplayName;
                device.Id = base.Identity.Device.Id;
                user.DisplayName = base.Identity.User.DisplayName;
                user.Id = base.Identity.User.Id;
                rc.Application = application;
                rc.Device = device;
                rc.User = user;
                return rc;
            }
            // Builds a new base set with three new identities before copying, so no object from
            // value is kept. value and its three slots must be non-null.
            set
            {
                base.Identity = new MSTeamsIdentitySet();
                base.Identity.Application = new MSTeamsIdentity();
                base.Identity.Device = new MSTeamsIdentity();
                base.Identity.User = new MSTeamsIdentity();
             
                base.Identity.Application.DisplayName = value.Application.DisplayName;
                base.Identity.Application.Id = value.Application.Id;
                base.Identity.Device.DisplayName = value.Device.DisplayName;
                base.Identity.Device.Id = value.Device.Id;
                base.Identity.User.DisplayName = value.User.DisplayName;
                base.Identity.User.Id = value.User.Id;

            }
        }

        public new string Upn
        {
            get => base.Upn;
            set => base.Upn = value;
        }
        public new string Role
        {
            get => base.Role;
            set => base.Role = value;
        }
    }

    /// <summary>
    /// COM-visible list of participants that offers index access, count, clearing and bulk
    /// conversion in place of a generic list.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ListMSTeamsMeetingParticipantInfoClass : IListMSTeamsMeetingParticipantInfoClass
    {

        private List<MSTeamsMeetingParticipantInfo> Participants = new List<MSTeamsMeetingParticipantInfo>();

        public ListMSTeamsMeetingParticipantInfoClass() {
            Participants.Clear();
        }

        public void Add(MSTeamsMeetingParticipantInfo participant)
        {
            Participants.Add(participant);
        }

        /// <summary>
        /// Returns null when i is at or past the count; for example, with two items Get(1) returns
        /// the second and Get(2) returns null. A negative i is not checked and reaches the list
        /// indexer, which throws ArgumentOutOfRangeException.
        /// </summary>
        public MSTeamsMeetingParticipantInfo Get(int i)
        {
            if (i < Participants.Count)
            {
                return Participants[i];
            }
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
        /// Appends each item after those already held rather than replacing them, so calling Set
        /// twice holds both lists; call Clear first to replace. A null list throws.
        /// </summary>
        public void Set(List<MSTeamsMeetingParticipantInfo> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Add(list[i]);
            }

        }

        /// <summary>
        /// Returns a new list holding the same participant objects in the same order. Later adds to
        /// this wrapper do not change the returned list, but changes to the participants themselves
        /// are shared.
        /// </summary>
        public List<MSTeamsMeetingParticipantInfo> Get()
        {
            var list = new List<MSTeamsMeetingParticipantInfo>();
            for (int i = 0; i < Count(); i++)
            {
                list.Add(Get(i));
            }
            return list;            
        }
    }

    /// <summary>
    /// Participants wrapper: attendees cross through the list class, and the organizer is
    /// deep-copied in both directions.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MSTeamsMeetingParticipantsImpl : MSTeamsMeetingParticipants, IMSTeamsMeetingParticipants
    {

        public MSTeamsMeetingParticipantsImpl()
            : base()
        {            
        }

        /// <summary>
        /// Each get wraps base.Attendees in a fresh list class holding the same participant
        /// objects; a null base list throws inside Set. The setter stores the new list returned by
        /// value.Get().
        /// </summary>
        public new IListMSTeamsMeetingParticipantInfoClass Attendees
        {
            get
            {
                var rc = new ListMSTeamsMeetingParticipantInfoClass();
                rc.Set(base.Attendees);
                return rc;
            }
            set => base.Attendees = value.Get();
        }
        /// <summary>
        /// The getter deep-copies the organizer: identity.Set copies the three slots, and assigning
        /// rc.Identity copies them again into a new base set. base.Organizer and its Identity with
        /// all three slots must be non-null. The setter builds a new base participant whose
        /// Identity is the fresh set from value.Identity.Get().
        /// </summary>
        public new IMSTeamsMeetingParticipantInfo Organizer
        {
            get
            {
                var rc = new MSTeamsMeetingParticipantInfoImpl();
                rc.Upn = base.Organizer.Upn;
                var identity = new MSTeamsIdentitySetImpl();
                identity.Set(base.Organizer.Identity);
                rc.Identity = identity;
                rc.Role = base.Organizer.Role;
                return rc;
            }
            set
            {
                base.Organizer = new MSTeamsMeetingParticipantInfo();
                base.Organizer.Upn = value.Upn;
                base.Organizer.Identity = value.Identity.Get();
                base.Organizer.Role = value.Role;
            }
        }       
    }
}
