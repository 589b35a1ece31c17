/*
 * Data contract for one definition entry, with each JSON key mapped onto a string property. Keys
 * absent from the input leave their property null, and the class has no parse helper of its own.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrDefinition
    {
        public FilrDefinition() { }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "internal_id")]
        public string InternalID { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }
}
