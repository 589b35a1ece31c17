/*
 * Holds one name and value string pair; WebExMeeting carries a single instance under
 * trackingCodes, and either string is left out of output while null.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExTrackingCodeItemForCreateMeetingObject
    {
        public WebExTrackingCodeItemForCreateMeetingObject()
        {

        }

        [DataMember(Name = @"name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = @"value", EmitDefaultValue = false)]
        public string Value { get; set; }

    }
}
