/*
 * Data contracts that map the JSON of a token response and of meeting events onto plain
 * properties, including the events' nested times, body, join settings and attendees. Each
 * DataMember Name gives the key on the wire, so a property can be renamed freely but changing a
 * Name breaks the mapping. Most members set EmitDefaultValue to false, so a null string, a null
 * nested object or a false flag is left out of the output instead of being written. Values such as
 * times stay strings, so any parsing falls to the caller.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
	/// <summary>
	/// Holds the keys of an OAuth 2.0 token response. Unlike the other contracts here, its members
	/// do not set EmitDefaultValue, so a null token or a zero expiry is still written out.
	/// </summary>
	[Serializable]
	[DataContract]
	public class MSTeamsAccessToken
	{
		//**************************************************************************
		// MSTeamsAccessToken
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsAccessToken()
		{
		}

		[DataMember(Name="access_token")]
		public string				AccessToken { get; set; }

		[DataMember(Name="token_type")]
		public string				TokenType { get; set; }

		[DataMember(Name="refresh_token")]
		public string				RefreshToken { get; set; }

		/// <summary>
		/// Under OAuth 2.0, expires_in counts seconds, so 3600 means the access token lapses an
		/// hour after it was received. A missing key leaves the value at 0.
		/// </summary>
		[DataMember(Name="expires_in")]
		public int					ExpiresIn { get; set; }

		[DataMember(Name="ext_expires_in")]
		public int					ExtExpiresIn { get; set; }

		[DataMember(Name="scope")]
		public string				Scope { get; set; }

		[DataMember(Name="id_token")]
		public string				IdToken { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsMeetingEventTime
	{
		//**************************************************************************
		// MSTeamsMeetingEventTime
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsMeetingEventTime()
		{
		}

		/// <summary>
		/// Both members are raw strings that are neither checked nor converted, so a date and its
		/// zone are carried as a pair.
		/// </summary>
		[DataMember(Name="dateTime", EmitDefaultValue = false)]
		public string DateTime { get; set; }

		[DataMember(Name="timeZone", EmitDefaultValue = false)]
		public string TimeZone { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsMeetingEventItemBody
	{
		//**************************************************************************
		// MSTeamsMeetingEventItemBody
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsMeetingEventItemBody()
		{
		}

		/// <summary>
		/// A null Content is dropped from the output, not written as an empty value.
		/// </summary>
		[DataMember(Name="contentType", EmitDefaultValue = false)]
		public string ContentType { get; set; }

		[DataMember(Name="content", EmitDefaultValue = false)]
		public string Content { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsJoinMeetingIdSettings
	{
		//**************************************************************************
		// MSTeamsJoinMeetingIdSettings
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsJoinMeetingIdSettings()
		{
		}

		/// <summary>
		/// Because EmitDefaultValue is false, a value of false is omitted entirely, so the output
		/// carries isPasscodeRequired only when it is true.
		/// </summary>
		[DataMember(Name="isPasscodeRequired", EmitDefaultValue = false)]
		public bool IsPasscodeRequired { get; set; }

		[DataMember(Name="joinMeetingId", EmitDefaultValue = false)]
		public string JoinMeetingId { get; set; }

		[DataMember(Name="passcode", EmitDefaultValue = false)]
		public string Passcode { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsMeetingEventAttendeeNameAddress
	{
		//**************************************************************************
		// MSTeamsMeetingEventAttendeeNameAddress
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsMeetingEventAttendeeNameAddress()
		{
		}

		[DataMember(Name="address", EmitDefaultValue = false)]
		public string Address { get; set; }

		/// <summary>
		/// The property is called DisplayName but its key is "name", so JSON read or written here
		/// must use "name".
		/// </summary>
		[DataMember(Name="name", EmitDefaultValue = false)]
		public string DisplayName { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsMeetingEventTimeSlot
	{
		//**************************************************************************
		// MSTeamsMeetingEventTimeSlot
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsMeetingEventTimeSlot()
		{
		}

		/// <summary>
		/// Start and End are plain strings rather than MSTeamsMeetingEventTime objects, so no time
		/// zone travels with them.
		/// </summary>
		[DataMember(Name="start", EmitDefaultValue = false)]
		public string Start { get; set; }

		[DataMember(Name="end", EmitDefaultValue = false)]
		public string End { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsMeetingEventResponseStatus
	{
		//**************************************************************************
		// MSTeamsMeetingEventResponseStatus
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsMeetingEventResponseStatus()
		{
		}

		[DataMember(Name="response", EmitDefaultValue = false)]
		public string Response { get; set; }

		[DataMember(Name="time", EmitDefaultValue = false)]
		public string Time { get; set; }
	}

	[Serializable]
	[DataContract]
	public class MSTeamsMeetingEventAttendee
	{
		//**************************************************************************
		// MSTeamsMeetingEventAttendee
		//
		// The constructor.
		//**************************************************************************
		public MSTeamsMeetingEventAttendee()
		{
		}

		/// <summary>
		/// An attendee nests the address, the proposed time slot and the response status. Any
		/// nested object left null is omitted from the output.
		/// </summary>
		[DataMember(Name="emailAddress", EmitDefaultValue = false)]
		public MSTeamsMeetingEventAttendeeNameAddress EmailAddress { get; set; }

		[DataMember(Name="type", EmitDefaultValue = false)]
		public string Type { get; set; }

		[DataMember(Name="proposedNewTime", EmitDefaultValue = false)]
		public MSTeamsMeetingEventTimeSlot ProposedNewTime { get; set; }

		[DataMember(Name="status", EmitDefaultValue = false)]
		public MSTeamsMeetingEventResponseStatus Status { get; set; }
	}
}
