/*
 * Describes one dial-in number as three strings, each serialized under its lowerCamelCase key and
 * omitted while null; WebExTelephonyOptions holds a list of these.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExCallInNumber
    {
        public WebExCallInNumber()
        {

        }

        [DataMember(Name = @"label", EmitDefaultValue = false)]
        public string Label { get; set; }

        [DataMember(Name = @"callInNumber", EmitDefaultValue = false)]
        public string CallInNumber { get; set; }

        [DataMember(Name = @"tollType", EmitDefaultValue = false)]
        public string TollType { get; set; }

    }
}
