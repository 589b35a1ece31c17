/*
 * Maps a request body with a single action key. Because EmitDefaultValue is not set, a null Action
 * is still written.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
	[Serializable]
	[DataContract]
	public class ZoomStatusRequest
	{
		//**************************************************************************
		// ZoomStatusRequest
		//
		// The constructor.
		//**************************************************************************
		public ZoomStatusRequest()
		{
		}

		[DataMember(Name="action")]
		public string				Action { get; set; }
	}
}
