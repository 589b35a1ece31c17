/*
 * Shared JSON contract for groups holding id, title, name and entity_type; FilrGroup extends it
 * with an email address and writes JSON through this type alone.
 */
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrGroupBase
    {
        public FilrGroupBase()
        {

        }
         
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "title")]
        public string Title { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "entity_type")]
        public string EntityType { get; set; }

    }
}
