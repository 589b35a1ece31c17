/*
 * Data contract for five sharing switches read from JSON: internal, external, public link, reshare
 * grant and public. Keys missing from the input come back false. FilrUserBriefBase holds two of
 * these, one for global and one for workspace settings.
 */
using System;
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrShareConfig
    {
        public FilrShareConfig()
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "internal")]
        public bool Internal { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "external")]
        public bool External { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "public_link")]
        public bool PublicLink { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "grant_reshare")]
        public bool GrantReshare { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "public")]
        public bool Public { get; set; }
    }
}
