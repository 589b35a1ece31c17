/*
 * Describes one binder record received as JSON and parses such a record from a string. Each
 * property is mapped by DataMember to its exact JSON key. Nested creation, modification, link,
 * parent and definition objects are read through their own data contracts. Keys missing from the
 * JSON leave the matching property at its default, null or false.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrBinder
    {
        public FilrBinder() { }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "home_dir")]
        public bool IsHomeDir { get; set; }

        [DataMember(Name = "library")]
        public bool IsLibrary { get; set; }

        [DataMember(Name = "mirrored")]
        public bool IsMirrored { get; set; }

        [DataMember(Name = "path")]
        public string Path { get; set; }

        [DataMember(Name = "doc_type")]
        public string DocType { get; set; }

        [DataMember(Name = "family")]
        public string Family { get; set; }

        [DataMember(Name = "entity_type")]
        public string EntityType { get; set; }

        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }

        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }

        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

        [DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder { get; set; }

        [DataMember(Name = "permalink")]
        public string Permalink {get; set;}

        [DataMember(Name = "definition")]
        public DefinitionInfo Definition { get; set; }

        [DataMember(Name = "image")]
        public string Image { get; set; }

        [DataMember(Name = "icalurl")]
        public string icalUrl { get; set; }

        [DataMember(Name = "rssurl")]
        public string rssUrl { get; set; }

        public static FilrBinder ConvertToFilrBinder(string json)
        {
            FilrBinder usr = new FilrBinder();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrBinder));

                // The string is turned into UTF-16 bytes with Encoding.Unicode. The serializer's
                // JSON reader recognises UTF-16 input from the byte pattern, so no byte-order mark
                // is needed.
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    usr = dc.ReadObject(stream) as FilrBinder;
                }
            }
            catch { }
            // Any failure is swallowed, including null json, which makes GetBytes throw. The
            // caller then gets a blank FilrBinder rather than an exception, and a successful read
            // replaces it. A blank result can only be told from a real one by checking fields such
            // as ID.
            return usr;
        }   
    }
}
