/*
 * Holds the fields of one directory entry as a JSON data contract. Each property is bound to a
 * snake_case key by its DataMember name, and the nested types it refers to are read in the same
 * serializer pass. It has no logic; whichever code deserializes it fills it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    /// <summary>
    /// Keys missing from the JSON leave properties at their defaults: null for strings, lists and
    /// nested objects, false for bools and 0 for ints.
    /// </summary>
    [DataContract]
    public class DirectoryDetails
    {
        [DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder { get; set; }

        /// <summary>
        /// Only the DataMember name string has to match the incoming key, so the property name can
        /// change without affecting what is read.
        /// </summary>
        [DataMember(Name = "sync_poing_id")]
        public int SyncPointID { get; set; }

        [DataMember(Name = "permalink")]
        public string Permalink { get; set; }

        [DataMember(Name = "supported")]
        public bool IsSupported { get; set; }

        [DataMember(Name = "family")]
        public string Family { get; set; }

        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

        [DataMember(Name = "entity_type")]
        public string EntityType { get; set; }

        [DataMember(Name = "local_path")]
        public string LocalPath { get; set; }

        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }

        [DataMember(Name = "permalinks")]
        public List<Link> Permalinks { get; set; }

        [DataMember(Name = "library")]
        public bool IsLibrary { get; set; }

        [DataMember(Name = "definition_type")]
        public int DefinitionType { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "mirrored")]
        public bool IsMirrored { get; set; }

        [DataMember(Name = "local_name")]
        public string LocalName { get; set; }

        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "can_modify")]
        public bool CanModify { get; set; }

        [DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }
    }
}
