/*
 * Maps a folder object from the REST JSON onto a data contract and converts it in both directions.
 * ConvertFromFilrFolder writes UTF-8 JSON and yields an empty string on any error.
 * ConvertToFilrFolder reads JSON and yields null on any error, so callers test the result instead
 * of catching exceptions. Nested objects such as creation, definition, modification and
 * parent_binder are read through their own contracts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    /// <summary>
    /// Only members marked DataMember take part in JSON. Keys absent from the input leave strings
    /// and objects null and the three bool flags false, because the serializer does not run the
    /// constructor.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class FilrFolder
    {
        public FilrFolder()
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "title")]
        public string  Title { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "href")]
        public string HREF { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "doc_type")]
        public string DocType { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "links")]
        public List<Link> Links { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "definition")]
        public DefinitionInfo Definition { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "entity_type")]
        public string EntityType { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "family")]
        public string Family { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "permalink")]
        public string Permalink { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "homeDir")]
        public bool IsHomeDir { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "library")]
        public bool IsLibrary { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "mirrored")]
        public bool IsMirrored { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "path")]
        public string Path { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }

        /// <summary>
        /// Example: a folder whose only set value is Title "Docs" is written with "title":"Docs",
        /// and the other members are written as null or false, because DataContractJsonSerializer
        /// emits default values unless told otherwise.
        /// </summary>
        public static string ConvertFromFilrFolder(FilrFolder ff)
        {
            string ret = string.Empty;

            try
            {

                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer serilizer = new DataContractJsonSerializer(typeof(FilrFolder));

                    serilizer.WriteObject(ms, ff);

                    ret = Encoding.UTF8.GetString(ms.ToArray());

                }

            }
            catch
            {

            }

            return ret;
        }

        public static FilrFolder ConvertToFilrFolder(string json)
        {
            // The new instance is only a placeholder: ReadObject's result replaces it, or null
            // does when ReadObject throws.
            FilrFolder ff = new FilrFolder();

            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrFolder));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    ff = proJsonSerializer.ReadObject(ms) as FilrFolder;

                }
            }
            catch
            {
                ff = null;
            }
            return ff;
        }
    }
}
