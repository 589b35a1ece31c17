/*
 * Maps a JSON object's "href" and "id" keys onto two string properties.
 */
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class OwningEntry
    {
        [DataMember(Name = "href")]
        public string href { get; set; }

        [DataMember(Name = "id")]
        public string id { get; set; }
    }
}
