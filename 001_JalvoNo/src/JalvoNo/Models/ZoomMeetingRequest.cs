/*
 * Declares the data contracts for a meeting request body that DataContractJsonSerializer reads and
 * writes. Each DataMember name gives the JSON key of its property. A request nests one recurrence
 * object and one settings object, and the settings carry a list of dial-in numbers. No member sets
 * EmitDefaultValue, so the serializer writes every member: unset strings and objects as null, and
 * unset numbers and flags as 0 and false.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace JalvoNo
{
	/// <summary>
	/// Only properties marked DataMember take part in JSON serialization; Serializable additionally
	/// allows the binary formatters to handle the type.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ZoomMeetingRequest
	{
		//**************************************************************************
		// ZoomMeetingRequest
		//
		// The constructor.
		//**************************************************************************
		public ZoomMeetingRequest()
		{
		}

		[DataMember(Name="topic")]
		public string				Topic { get; set; }
		/// <summary>
		/// The meeting type is sent as a bare integer, and start_time is sent as a string, so the
		/// caller chooses the date format.
		/// </summary>
		[DataMember(Name="type")]
		public int					Type { get; set; }
		[DataMember(Name="start_time")]
		public string				StartTime { get; set; }
		[DataMember(Name="duration")]
		public int					Duration { get; set; }
		[DataMember(Name="agenda")]
		public string				Agenda { get; set; }
		[DataMember(Name="schedule_for")]
		public string				ScheduleFor { get; set; }
		/// <summary>
		/// Because the member is always written, leaving this flag unset sends
		/// "default_password":false rather than omitting the key.
		/// </summary>
		[DataMember(Name="default_password")]
		public bool					DefaultPassword { get; set; }
		/// <summary>
		/// A meeting with no recurrence is serialized as "recurrence":null.
		/// </summary>
		[DataMember(Name="recurrence")]
		public ZoomRecurrenceObject	Recurrence { get; set; }
		[DataMember(Name="settings")]
		public ZoomSettingsObject	Settings { get; set; }
	}

	[Serializable]
	[DataContract]
	public class ZoomRecurrenceObject
	{
		[DataMember(Name="type")]
		public int					Type { get; set; }
		[DataMember(Name="repeat_interval")]
		public int					RepeatInterval { get; set; }
		[DataMember(Name="weekly_days")]
		public string				WeeklyDays { get; set; }
		[DataMember(Name="monthly_day")]
		public string				MonthlyDay { get; set; }
		[DataMember(Name="monthly_week")]
		public string				MonthlyWeek { get; set; }
		[DataMember(Name="monthly_week_day")]
		public string				MonthlyWeekDay { get; set; }
		/// <summary>
		/// end_times and end_date_time are both written on every request; an unset count goes out
		/// as 0.
		/// </summary>
		[DataMember(Name="end_times")]
		public int					EndTimes { get; set; }
		[DataMember(Name="end_date_time")]
		public string				EndDateTime { get; set; }
	}

	[Serializable]
	[DataContract]
	public class ZoomSettingsObject
	{
		[DataMember(Name="host_video")]
		public bool					HostVideo { get; set; }
		[DataMember(Name="participant_video")]
		public bool					ParticipantVideo { get; set; }
		[DataMember(Name="join_before_host")]
		public bool					JoinBeforeHost { get; set; }
		[DataMember(Name="waiting_room")]
		public bool					WaitingRoom { get; set; }
		[DataMember(Name="mute_upon_entry")]
		public bool					MuteUponEntry { get; set; }
		[DataMember(Name="meeting_authentication")]
		public bool					MeetingAuthentication { get; set; }
		[DataMember(Name="use_pmi")]
		public bool					UsePMI { get; set; }
		[DataMember(Name="auto_recording")]
		public string				AutoRecording { get; set; }
		[DataMember(Name="approval_type")]
		public int					ApprovalType { get; set; }
		/// <summary>
		/// A null list is written as null, and an empty list as [].
		/// </summary>
		[DataMember(Name="global_dial_in_numbers")]
		public List<ZoomGlobalDialInNumber>
									GlobalDialInNumbers { get; set; }
	}

	[Serializable]
	[DataContract]
	public class ZoomGlobalDialInNumber
	{
		[DataMember(Name="country")]
		public string				Country { get; set; }
		[DataMember(Name="city")]
		public string				City { get; set; }
		[DataMember(Name="number")]
		public string				Number { get; set; }
	}

	/// <summary>
	/// Has no data members, so it serializes to an empty JSON object.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ZoomOccurrenceObjects
	{
	}
}
