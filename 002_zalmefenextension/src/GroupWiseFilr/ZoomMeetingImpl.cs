/*
 * Wraps the meeting-request and meeting types from JalvoNo in COM-visible classes whose properties
 * implement IZoomMeetingRequest and IZoomMeeting. Most properties forward to the base object, so a
 * value written through either path lands in the same storage. The request class flattens the
 * nested Recurrence object into scalar properties. Reading these yields a sentinel while no
 * recurrence exists, and writing any of them creates one. Settings and the extra meeting values
 * live only in fields of the wrapper, not in the base object.
 */
using System;
using System.Runtime.InteropServices;
using JalvoNo;
using FilrIpcClientLib;

namespace GroupWiseFilr
{
    [ComVisible(true)]
	public class ZoomMeetingRequestImpl : JalvoNo.ZoomMeetingRequest, IZoomMeetingRequest
    {
        /// <summary>
        /// Held only by this wrapper, so the base request never carries these settings.
        /// </summary>
        private IZoomSettings m_Settings;
        public ZoomMeetingRequestImpl()
        {

        }

        /// <summary>
        /// The new properties hide the base members and forward to them, so the stored value is
        /// shared with the base object.
        /// </summary>
        public new string Topic
        {
            get { return base.Topic; }
            set { base.Topic = value; }
        }

        public new int Type
        {
            get { return base.Type; }
            set { base.Type = value; }
        }

        public new string StartTime
        {
            get { return base.StartTime; }
            set { base.StartTime = value; }
        }

        public new int Duration
        {
            get { return base.Duration; }
            set { base.Duration = value; }
        }

        public new string Agenda
        {
            get { return base.Agenda; }
            set { base.Agenda = value; }
        }

        /// <summary>
        /// Reads -1 while no recurrence exists. Any setter below creates one on first write, so
        /// setting even -1 makes Recurrence non-null.
        /// </summary>
        public int RecurrenceType
        {
            get { return (base.Recurrence == null) ? -1 : base.Recurrence.Type; }
            set
            {
                // Lazy creation: after setting RepeatInterval = 2 on a fresh instance, this getter
                // stops returning -1 and returns whatever Type the new ZoomRecurrenceObject holds.
                if (base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.Type = value;
            }
        }

        public int RepeatInterval
        {
            get { return (base.Recurrence == null) ? -1 : base.Recurrence.RepeatInterval; }
            set 
            {
                if(base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.RepeatInterval = value; 
            }
        }

        /// <summary>
        /// Unlike the other string accessors, an absent recurrence reads as an empty string rather
        /// than null.
        /// </summary>
        public string WeeklyDays
        {
            get { return (base.Recurrence == null) ? "" : base.Recurrence.WeeklyDays; }
            set { 
                if(base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.WeeklyDays = value; 
            }
        }

        public string MonthlyDay
        {
            get { return (base.Recurrence == null) ? null : base.Recurrence.MonthlyDay; }
            set { 
                if(base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.MonthlyDay = value; 
            }
        }

        public string MonthlyWeek
        {
            get { return (base.Recurrence == null) ? null : base.Recurrence.MonthlyWeek; }
            set 
            {
                if(base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.MonthlyWeek = value; 
            }
        }

        public string MonthlyWeekDay
        {
            get { return (base.Recurrence == null) ? null : base.Recurrence.MonthlyWeekDay; }
            set 
            {
                if (base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.MonthlyWeekDay = value; 
            }
        }


        /// <summary>
        /// Like RecurrenceType and RepeatInterval, reads -1 when no recurrence object exists.
        /// </summary>
        public int EndTimes
        {
            get { return (base.Recurrence == null) ? -1 : base.Recurrence.EndTimes; }
            set 
            {
                if(base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.EndTimes = value; 
            }
        }

        /// <summary>
        /// Reads null without a recurrence. The setter stores the string unchanged, with no format
        /// check.
        /// </summary>
        public string EndDateTime
        {
            get { return (base.Recurrence == null) ? null : base.Recurrence.EndDateTime; }
            set 
            {
                if (base.Recurrence == null) base.Recurrence = new ZoomRecurrenceObject();
                base.Recurrence.EndDateTime = value; 
            }
        }

        public new string ScheduleFor
        {
            get { return base.ScheduleFor; }
            set { base.ScheduleFor = value; }
        }

        /// <summary>
        /// Kept in this wrapper's field rather than the base object. Null until a caller assigns
        /// it.
        /// </summary>
        public IZoomSettings SettingsRequest
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }
    }
	[ComVisible(true)]
    public class ZoomMeetingImpl : JalvoNo.ZoomMeeting, IZoomMeeting
    {
        /// <summary>
        /// Wrapper-only state: none of these four fields touches the base meeting, and each keeps
        /// its default (null or 0) until set.
        /// </summary>
        IZoomSettings m_Settings;

        long m_alternateMeetingId;

        string m_asPhoneNumbers;
        string m_asOneTabMobile;
        public ZoomMeetingImpl()
        {

        }

        public new string Topic
        {
            get { return base.Topic; }
            set { base.Topic = value; }
        }

        public new int Type
        {
            get { return base.Type; }
            set { base.Type = value; }
        }

        public new string StartTime
        {
            get { return base.StartTime; }
            set { base.StartTime = value; }
        }

        public new int Duration
        {
            get { return base.Duration; }
            set { base.Duration = value; }
        }

        public new string Agenda
        {
            get { return base.Agenda; }
            set { base.Agenda = value; }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IZoomMeeting reference. It
        /// reads and writes the base Id.
        /// </summary>
        long IZoomMeeting.Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        public new string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        public new string RegistrationUrl
        {
            get { return  base.RegistrationUrl; }
            set { base.RegistrationUrl = value;}
        }

        public new string StartUrl
        {
            get { return base.StartUrl; }
            set { base.StartUrl = value; }
        }

        public new string JoinUrl
        {
            get { return base.JoinUrl; }
            set { base.JoinUrl = value; }
        }

        public IZoomSettings SettingsRequest
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        /// <summary>
        /// Separate from Id: it reads m_alternateMeetingId, which stays 0 until assigned, and
        /// setting one never changes the other.
        /// </summary>
        public long EditMeetingId
        {
            get { return m_alternateMeetingId; }
            set { m_alternateMeetingId = value; }
        }

        public string PhoneNumbers
        {
            get { return m_asPhoneNumbers; }
            set { m_asPhoneNumbers = value;  }
        }

        /// <summary>
        /// Backed by m_asOneTabMobile, stored exactly as given.
        /// </summary>
        public string OneTapMobile
        {
            get { return m_asOneTabMobile; }
            set { m_asOneTabMobile = value; }
        }
    }
}
