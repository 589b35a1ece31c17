/*
 * Maps a JSON team member, holding a principal object and an href, and offers a static parser that
 * turns a JSON string into one, returning null on any failure.
 */
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrTeamMember
    {
        [System.Runtime.Serialization.DataMember(Name = "principal")]
        public FilrUser Principal { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "href")]
        public string HREF { get; set; }

        public FilrTeamMember()
        {

        }

        public static FilrTeamMember ConvertFromJsonToFilrUser(string json)
        {
            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrTeamMember));

                // The text is encoded as UTF-16 little-endian bytes, and the JSON reader detects
                // that encoding from the stream before parsing.
                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    return proJsonSerializer.ReadObject(ms) as FilrTeamMember;
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
