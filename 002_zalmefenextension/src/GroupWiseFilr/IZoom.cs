/*
 * Declares the COM-visible contract through which a client drives Zoom meeting scheduling. IZoom
 * is the entry point: it creates request and settings objects, takes them back to schedule, edit,
 * fetch or delete meetings, and returns IZoomMeeting results. The enums that follow give named
 * integer codes for meeting types, weekdays, recurrence patterns and meeting roles. Only
 * declarations appear here, so all behaviour lies with the implementing classes.
 */
using System;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Cache;
using System.Runtime.Serialization.Json;

namespace GroupWiseFilr
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM clients, which bind to its members in
    /// declaration order, so reordering or changing signatures changes what those clients call.
    /// </summary>
    [ComVisible(true)]
    public interface IZoom
    {
        /// <summary>
        /// Init takes the service url and returns a uint whose values are defined by the
        /// implementer.
        /// </summary>
        uint Init(string url);
        void SetProxyInformation(bool bIsProxy, string proxyServer, string username, string password);
        bool IsProxyInformationSet();
        void ClearProxyInformation();
        /// <summary>
        /// refreshToken is passed by ref, so the implementation can hand a token back to the caller
        /// through that argument.
        /// </summary>
        uint Login(string username, string password, ref string refreshToken);

        String Url
        {
            get;
        }

        /// <summary>
        /// CreateMeetingRequest and CreateZoomSettings hand out objects that a caller fills in and
        /// then passes to ScheduleZoomMeeting, ZoomEditMeeting or a request's SettingsRequest.
        /// </summary>
        IZoomMeetingRequest CreateMeetingRequest();

        IZoomSettings CreateZoomSettings();

        /// <summary>
        /// ScheduleZoomMeeting and every Zoom* method except ZoomGetPMI take a ref asError string,
        /// so callers read errors from that argument rather than from the return value.
        /// </summary>
        IZoomMeeting ScheduleZoomMeeting(IZoomMeetingRequest meetingRequest, ref string asError);

        void ZoomDeleteMeeting(string meetingId, ref string asError);

        /// <summary>
        /// ZoomDeleteMeeting2, ZoomEditMeeting2 and ZoomGetMeeting2 repeat their base method with
        /// an added recurrenceId argument after meetingId.
        /// </summary>
        void ZoomDeleteMeeting2(string meetingId, string recurrenceId, ref string asError);

        void ZoomEditMeeting(string meetingId, IZoomMeetingRequest meetingRequest, ref string asError);

        void ZoomEditMeeting2(string meetingId, string recurrenceId, IZoomMeetingRequest meetingRequest, ref string asError);

        void ZoomUndeleteMeeting(string meetingId, ref string asError);

        IZoomSettings ZoomGetSettings(ref string asError, bool bRefresh);

        IZoomSettings ZoomGetSettingsForUser(string userId, ref string asError);

        IZoomMeeting ZoomGetMeeting(string meetingId, ref string asError);

        IZoomMeeting ZoomGetMeeting2(string meetingId, string recurrenceId, ref string asError);

        bool ZoomCanScheduleMeetingFor(string asProxyUser, ref string asError);

        /// <summary>
        /// The count and the indexed getter below are shaped for reading schedulers one at a time;
        /// the valid range of i is set by the implementation.
        /// </summary>
        int ZoomGetUserSchedulerCount(ref string asError);

        string ZoomGetUserScheduler(int i, ref string asError);

        /// <summary>
        /// ZoomGetPMI returns its result only through the ref asPMI argument and has no error
        /// parameter.
        /// </summary>
        void ZoomGetPMI(string asUser, ref string asPMI);

        IZoomMeetingRequest ZoomGetRecurrenceOptions(string meetingId, ref string asError);
    }

    [ComVisible(true)]
    public interface IZoomMeetingRequest
    {
        /// <summary>
        /// Times and recurrence details travel as plain strings and ints, so parsing and format
        /// checks happen in the implementation.
        /// </summary>
        string Topic { get; set; }
        /// <summary>
        /// Type is an int, which matches the codes declared in ZoomMeetingType below.
        /// </summary>
        int Type { get; set; }
        string StartTime { get; set; }
        int Duration { get; set; }
        string Agenda { get; set; }
        int RecurrenceType { get; set; }
        int RepeatInterval { get; set; }
        string WeeklyDays { get; set; }
        string MonthlyDay { get; set; }
        string MonthlyWeek { get; set; }
        string MonthlyWeekDay { get; set; }
        int EndTimes { get; set; }
        string EndDateTime { get; set; }
        string ScheduleFor { get; set; }
        /// <summary>
        /// SettingsRequest nests an IZoomSettings, which can come from CreateZoomSettings.
        /// </summary>
        IZoomSettings SettingsRequest { get; set; }
    }

    [ComVisible(true)]
    public interface IZoomSettings
    {
         bool UsePersonalMeetingId { get; set; }
         string PMI { get; set; }
         bool RequirePasswordForScheduledMeetings { get; set; }
         /// <summary>
         /// Unlike the bool RequirePasswordForScheduledMeetings, this setting is a string, so
         /// callers pass a textual value.
         /// </summary>
         string RequirePasswordForPMIMeetings { get; set; }
         bool WaitingRoom { get; set; }
         bool HostVideo { get; set; }
         bool ParticipantsVideo { get; set; }
         bool JoinBeforeHost { get; set; }
         string AutoRecording { get; set; }
         bool MuteUponEntry { get; set; }
         bool MeetingAuthentication { get; set; }
    }

    [ComVisible(true)]
    public interface IZoomMeeting
    {
        /// <summary>
        /// Id is an Int64, while the IZoom methods take meetingId as a string, so callers convert
        /// the number to text when passing it back.
        /// </summary>
        Int64 Id { get; set; }
        string Topic { get; set; }
        int Type { get; set; }
        string StartTime { get; set; }
        int Duration { get; set; }
        string Agenda { get; set; }
        string RegistrationUrl { get; set; }
        string StartUrl { get; set; }
        string JoinUrl { get; set; }
        string Password { get; set; }
        IZoomSettings SettingsRequest { get; set; }
        Int64 EditMeetingId { get; set; }
        string PhoneNumbers { get; set; }
        string OneTapMobile { get; set; }
    }

    /// <summary>
    /// The values are not contiguous (1, 2, 3, 8, 16), so they cannot serve as array indices or a
    /// dense range.
    /// </summary>
    [ComVisible(true)]
    public enum ZoomMeetingType
    {
        InstantMeeting = 1,                   // = 1
        ScheduledMeeting = 2,                 // = 2
        RecurringMeetingWithNoFixedTime = 3,  // = 3
        RecurringMeetingWithFixedTime = 8,    // = 8
        UseExistingSettings = 16              // = 0x10
    }

    /// <summary>
    /// This enum and the others without explicit values number their names from 0 upward, so
    /// inserting or reordering a name shifts the integers COM clients see.
    /// </summary>
    [ComVisible(true)]
    public enum broadcastMeetingAudience
    {
        everyone,                // = 0
        organization,            // = 1
        roleIsAttendee,          // = 2
        unknownFutureValue       // = 3
    }
    [ComVisible(true)]
    public enum dayOfWeek
    {
        sunday,                  // = 0
        monday,                  // = 1
        tuesday,                 // = 2
        wednesday,               // = 3
        thursday,                // = 4
        friday,                  // = 5
        saturday                 // = 6
    }
    /// <summary>
    /// Each day has its own bit, so days combine with bitwise OR, e.g. monday | wednesday | friday
    /// = 2 + 8 + 32 = 42. Day n of dayOfWeek maps to 1 &lt;&lt; n here, so tuesday (2) becomes 4.
    /// </summary>
    [ComVisible(true)]
    public enum dayOfWeekBits
    {
        sunday = 1,               // = 1
        monday = 2,               // = 2
        tuesday = 4,              // = 4
        wednesday = 8,            // = 8
        thursday = 16,            // = 0x10
        friday = 32,              // = 0x20
        saturday = 64             // = 0x40
    }

    [ComVisible(true)]
    public enum lobbyBypassScope
    {
        organizer,         // = 0
        organization,      // = 1
        organizationAndFederated, // = 2
        everyone,          // = 3
        invited,           // = 4
        organizationExcludingGuests, // = 5
        unknownFutureValue // = 6
    }
    [ComVisible(true)]
    public enum meetingChatMode
    {
        enabled,              // = 0
        disabled,             // = 1
        limited,              // = 2
        unknownFutureValue    // = 3
    }
    [ComVisible(true)]
    public enum onlineMeetingPresenters
    {
        everyone,                // = 0
        organization,            // = 1
        roleIsPresenter,         // = 2
        organizer,               // = 3
        unknownFutureValue       // = 4
    }
    [ComVisible(true)]
    public enum onlineMeetingRole
    {
        attendee,                // = 0
        presenter,               // = 1
        producer,                // = 2
        unknownFutureValue       // = 3
    }
    [ComVisible(true)]
    public enum recurrencePatternType
    {
        daily,                   // = 0
        weekly,                  // = 1
        absoluteMonthly,         // = 2
        relativeMonthly,         // = 3
        absoluteYearly,          // = 4
        relativeYearly           // = 5
    }
    [ComVisible(true)]
    public enum recurrenceRangeType
    {
        endDate,                 // = 0
        noEnd,                   // = 1
        numbered                 // = 2
    }
    [ComVisible(true)]
    public enum weekIndex
    {
        first,                   // = 0
        second,                  // = 1
        third,                   // = 2
        fourth,                  // = 3
        last                     // = 4
    }
}
