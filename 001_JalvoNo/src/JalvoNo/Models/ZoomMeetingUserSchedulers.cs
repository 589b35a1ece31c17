/*
 * Wraps a schedulers array in a list; the property is named Users but reads the schedulers key,
 * and it is null when that key is absent.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace JalvoNo
{
	[Serializable]
	[DataContract]
	public class ZoomUserSchedulers
	{
		//**************************************************************************
		// ZoomUserSchedulers
		//
		// The constructor.
		//**************************************************************************
		public ZoomUserSchedulers()
		{
		}

		[DataMember(Name="schedulers")]
		public List<ZoomUserScheduler>
									Users { get; set; }
	}
}
