/*
 * Bundles a dial-in access code with lists of WebExCallInNumber and WebExHATEOASInfo entries, and
 * WebExMeeting nests it under telephony. Each member is omitted while null, and an assigned empty
 * list is still written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExTelephonyOptions
    {
        public WebExTelephonyOptions()
        {

        }

        [DataMember(Name = @"accessCode", EmitDefaultValue = false)]
        public string AccessCode { get; set; }

        [DataMember(Name = @"callInNumbers", EmitDefaultValue = false)]
        public List<WebExCallInNumber> CallInNumbers { get; set; }

        [DataMember(Name = @"links", EmitDefaultValue = false)]
        public List<WebExHATEOASInfo> Links { get; set; }

    }
}
