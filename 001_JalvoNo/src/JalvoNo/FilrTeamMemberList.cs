/*
 * Maps a paged JSON team member listing, with items going into UserList plus the count, first and
 * total values, and parses such text by the same steps as the single-member parser.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrTeamMemberList
    {
        public FilrTeamMemberList()
        {

        }
        /// <summary>
        /// UserList stays null when the items key is absent, because deserialization does not run
        /// the constructor.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "items")]
        public List<FilrTeamMember> UserList { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "first")]
        public int First { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total { get; set; }

        public static FilrTeamMemberList ConvertFromJsonToFilrPrincipalList(string json)
        {
            // Any exception, including the one GetBytes throws for a null json string or one from
            // malformed JSON, is swallowed by the empty catch, so callers see only null and must
            // check for it.
            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrTeamMemberList));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    return proJsonSerializer.ReadObject(ms) as FilrTeamMemberList;
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
