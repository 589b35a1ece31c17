/*
 * Data contract for an email plugin configuration: boolean policy switches plus integer limits for
 * expiry days, attachment size and downloads. Any key missing from the JSON leaves its bool false
 * and its int 0, so a limit of 0 can mean either absent or explicitly zero.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [Serializable]
    [DataContract]
    public class FilrUserEmailPluginConfig
    {
        public FilrUserEmailPluginConfig() { }

        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }

        [DataMember(Name = "anonymous")]
        public bool Anonymous { get; set; }

        [DataMember(Name = "attachment_policy")]
        public bool AttachmentPolicy { get; set; }

        [DataMember(Name = "days_to_expire")]
        public int DaysToExpire { get; set; }

        [DataMember(Name = "attachment_size")]
        public int AttachmentSize { get; set; }

        [DataMember(Name = "expiration_policy")]
        public bool ExpirationPolicy { get; set; }

        [DataMember(Name = "download_limit")]
        public int DownloadLimit { get; set; }

        [DataMember(Name = "modify_policy_limits")]
        public bool ModifyPolicyLimits { get; set; }

        [DataMember(Name = "override_policy")]
        public bool OverridePolicy { get; set; }
    }
}
