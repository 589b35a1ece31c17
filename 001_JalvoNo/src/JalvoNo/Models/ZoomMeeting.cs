/*
 * Holds one meeting record as plain serialized data and has no logic of its own. Each DataMember
 * Name sets the key for its property, so renaming a property keeps the format but editing a Name
 * string does not. Scalars are kept as they arrive: times are strings and Type is an int.
 * Occurrences, Settings and Recurrence hold further nested objects. Any key missing from the input
 * leaves its member at its default, so those nested members may be null.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace JalvoNo
{
	[Serializable]
	[DataContract]
	public class ZoomMeeting
	{
		//**************************************************************************
		// ZoomMeeting
		//
		// The constructor.
		//**************************************************************************
		public ZoomMeeting()
		{
		}

		/// <summary>
		/// Id and Pmi are long, so values beyond int range fit; a missing key reads as 0.
		/// </summary>
		[DataMember(Name="id")]
		public long					Id { get; set; }
		[DataMember(Name="assistant_id")]
		public string				AssistantId { get; set; }
		[DataMember(Name="host_email")]
		public string				HostEmail { get; set; }
		[DataMember(Name="registration_url")]
		public string				RegistrationUrl { get; set; }
		[DataMember(Name="topic")]
		public string				Topic { get; set; }
		[DataMember(Name="type")]
		public int					Type { get; set; }
		/// <summary>
		/// StartTime and CreatedAt are strings, so no date parsing or time zone conversion happens
		/// on read; Timezone is a separate string beside them.
		/// </summary>
		[DataMember(Name="start_time")]
		public string				StartTime { get; set; }
		[DataMember(Name="duration")]
		public int					Duration { get; set; }
		[DataMember(Name="timezone")]
		public string				Timezone { get; set; }
		[DataMember(Name="created_at")]
		public string				CreatedAt { get; set; }
		[DataMember(Name="agenda")]
		public string				Agenda { get; set; }
		[DataMember(Name="start_url")]
		public string				StartUrl { get; set; }
		[DataMember(Name="join_url")]
		public string				JoinUrl { get; set; }
		[DataMember(Name="password")]
		public string				Password { get; set; }
		[DataMember(Name="h323_password")]
		public string				H323Password { get; set; }
		[DataMember(Name="pmi")]
		public long					Pmi { get; set; }
		[DataMember(Name="occurrences")]
		public List<ZoomOccurrenceObjects>
									Occurrences { get; set; }
		[DataMember(Name="settings")]
		public ZoomSettingsObject	Settings { get; set; }
		[DataMember(Name="recurrence")]
		public ZoomRecurrenceObject	Recurrence { get; set; }
	}
}
