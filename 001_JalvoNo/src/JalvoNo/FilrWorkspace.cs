/*
 * Data contract for a workspace record. It carries the same kind of identity, path, flag and
 * nested creation, modification and definition data as FilrBinder, but has no parent, image or
 * feed-URL fields and no parse helper.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrWorkspace
    {
        public FilrWorkspace() { }

        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "doc_type")]
        public string DocType { get; set; }

        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }

        [DataMember(Name = "definition")]
        public DefinitionInfo Definition { get; set; }
        
        [DataMember(Name = "entity_type")]
        public string EntityType { get; set; }

        [DataMember(Name = "family")]
        public string Family { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }

        [DataMember(Name = "permalink")]
        public string Permalink { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        /// <summary>
        /// This flag reads the key homeDir, whereas FilrBinder reads home_dir. The name must match
        /// the JSON exactly, or the flag silently stays false.
        /// </summary>
        [DataMember(Name = "homeDir")]
        public bool IsHomeDir { get; set; }

        [DataMember(Name = "library")]
        public bool IsLibrary { get; set; }

        [DataMember(Name = "mirrored")]
        public bool IsMirrored { get; set; }

        [DataMember(Name = "path")]
        public string Path { get; set; }
    }
}
