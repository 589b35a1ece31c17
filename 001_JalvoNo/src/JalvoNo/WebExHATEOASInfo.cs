/*
 * Holds one hypermedia link as relation, target and HTTP method strings, each omitted while null;
 * WebExTelephonyOptions carries a list of these.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExHATEOASInfo
    {
        public WebExHATEOASInfo()
        {

        }

        [DataMember(Name = @"rel", EmitDefaultValue = false)]
        public string Rel { get; set; }

        [DataMember(Name = @"href", EmitDefaultValue = false)]
        public string Href { get; set; }

        [DataMember(Name = @"method", EmitDefaultValue = false)]
        public string Method { get; set; }

    }
}
