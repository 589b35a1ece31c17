/*
 * Holds an invitation payload: the Invitation text and a list of SIP link strings, each tied to
 * its DataMember key; SipLinks is null if sip_links is missing.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace JalvoNo
{
	[Serializable]
	[DataContract]
	public class ZoomMeetingInvitation
	{
		//**************************************************************************
		// ZoomMeetingInvitation
		//
		// The constructor.
		//**************************************************************************
		public ZoomMeetingInvitation()
		{
		}

		[DataMember(Name="invitation")]
		public string				Invitation { get; set; }
		[DataMember(Name="sip_links")]
		public List<string>			SipLinks { get; set; }
	}
}
