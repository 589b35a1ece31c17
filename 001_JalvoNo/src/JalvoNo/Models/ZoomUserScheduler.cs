/*
 * Maps a user record's email, id and pmi keys onto properties. None of them sets EmitDefaultValue,
 * so null values are still written.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
	[Serializable]
	[DataContract]
	public class ZoomUserScheduler
	{
		//**************************************************************************
		// ZoomUserScheduler
		//
		// The constructor.
		//**************************************************************************
		public ZoomUserScheduler()
		{
		}

		[DataMember(Name="email")]
		public string				Email { get; set; }
		[DataMember(Name="id")]
		public string				Id { get; set; }
		/// <summary>
		/// pmi is held as a 64-bit long, so an absent key leaves it at 0.
		/// </summary>
		[DataMember(Name="pmi")]
		public long					PMI { get; set; }
	}
}
