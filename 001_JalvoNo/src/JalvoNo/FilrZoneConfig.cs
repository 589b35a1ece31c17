/*
 * Parses a JSON zone configuration into two sharing-policy flags.
 */
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrZoneConfig
    {
        public FilrZoneConfig() { }

        /// <summary>
        /// A key absent from the JSON leaves its flag false, so each setting reads as not allowed
        /// unless the JSON holds true.
        /// </summary>
        [DataMember(Name = "allow_sharing_with_ldap_groups")]
        public bool AllowSharingWithLDAPGroups { get; set; }

        [DataMember(Name = "allow_share_to_never_expire")]
        public bool AllowShareToNeverExpire { get; set; }

        public static FilrZoneConfig ConvertToFilrZoneConfig(string json)
        {
            FilrZoneConfig config = new FilrZoneConfig();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrZoneConfig));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    config = dc.ReadObject(stream) as FilrZoneConfig;
                }
            }
            catch { config = null; }
            return config;
        }
    }
}
