/*
 * Maps a JSON object's "id" and "name" keys onto two string properties.
 */
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrAccount
    {
        [DataMember(Name = "id")]
        public string ID {get; set;}
        
        [DataMember(Name = "name")]
        public string Name {get; set;}
    }
}
