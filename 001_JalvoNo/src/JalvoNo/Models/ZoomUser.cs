/*
 * Adds a lowercase type property, written under the JSON key "type", to whatever ZoomUser inherits
 * from ZoomUserScheduler.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
	[Serializable]
	[DataContract]
	public class ZoomUser : ZoomUserScheduler
	{
		//**************************************************************************
		// ZoomUser
		//
		// The constructor.
		//**************************************************************************
		public ZoomUser()
		{
		}

		[DataMember(Name="type")]
		public int					type { get; set; }
	}
}
