/// <summary>
/// rest/self/library_tree/f95d974b-9401-df11-b0c1-000c2985b2a8/folder_entries?parent_id=5a987220-a58a-45fc-b946-bcc38e95abed
/// great view so that i can see what files and directories are in the library/directory
/// </summary>
/// 
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

namespace JalvoNo
{
    /// <summary>
    /// Data contract for one file entry in a library listing; DataContractJsonSerializer matches
    /// JSON keys by the DataMember names, so the C# member names and casing can differ from the
    /// keys.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrChildLibraryFileItem
    {
        /// <summary>
        /// The public fields length, md5 and id carry DataMember too, so they are read and written
        /// exactly like the properties; length stays a string and is not parsed here.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "length")]
        public string length;
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string FileName { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "modification")]
        public FilrFileModification Modification { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "owning_entity")]
        public FilrFileOwningEntity OwningEntity { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "links")]
        public List<Link> Links { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "permalink")]
        public string Permalink { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "md5")]
        public string md5;
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string id;
        [System.Runtime.Serialization.DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }

        /// <summary>
        /// Parses one JSON object into an entry and returns null when the serializer throws, so
        /// callers check for null rather than catch. The string is turned into UTF-16 bytes, which
        /// the JSON reader accepts because it detects the encoding of its input.
        /// </summary>
        public static FilrChildLibraryFileItem ConvertToFilrChildLibraryFileItem(string json)
        {
            // This empty instance is never returned: it is replaced either by the read result or
            // by null in the catch.
            FilrChildLibraryFileItem fclf = new FilrChildLibraryFileItem();

            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrChildLibraryFileItem));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    fclf = proJsonSerializer.ReadObject(ms) as FilrChildLibraryFileItem;

                }
            }
            catch
            {
                fclf = null;
            }
            return fclf;
        }
    }
}
