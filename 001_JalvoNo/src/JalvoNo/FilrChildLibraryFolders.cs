/// <summary>
/// rest/self/library_tree/7611a0ba-94c1-48b1-80b5-e7f7c003a365
/// Namespace:JalvoNo
/// 
/// Class:FilrChildLibraryFolders
/// 
/// 
/// has a collection of child folders in the current working directory
/// </summary>
/// 
/// 
/// 

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

namespace JalvoNo
{
    /// <summary>
    /// Data contract for a page of child folders: items fills FolderList, and count, first and
    /// total hold the paging numbers as the JSON gives them, with missing keys left at 0.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrChildLibraryFolders
    {
        [System.Runtime.Serialization.DataMember(Name = "items")]
       public List<FilrChildLibraryFolderItem> FolderList { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "first")]
        public int First {get; set;}
        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total {get; set;}

        /// <summary>
        /// Serializes a folder page to a UTF-8 JSON string; any serializer error is swallowed and
        /// an empty string is returned, so an empty result is the failure signal.
        /// </summary>
        public static string ConvertFromFilrChildLibraryFolders(FilrChildLibraryFolders fclf)
        {
            string ret = string.Empty;

            try
            {

                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer serilizer = new DataContractJsonSerializer(typeof(FilrChildLibraryFolders));

                    serilizer.WriteObject(ms, fclf);

                    ret = Encoding.UTF8.GetString(ms.ToArray());

                }

            }
            catch
            {

            }

            return ret;
        }

        /// <summary>
        /// Reverse of ConvertFromFilrChildLibraryFolders; returns null when parsing throws. It
        /// feeds in UTF-16 bytes while the writer emits UTF-8, and both work because the JSON
        /// reader detects the encoding of its input.
        /// </summary>
        public static FilrChildLibraryFolders ConvertToFilrChildLibraryFolders(string json)
        {
            // Placeholder only: it is replaced by the parsed result or by null.
            FilrChildLibraryFolders fclf = new FilrChildLibraryFolders();

            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrChildLibraryFolders));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    fclf = proJsonSerializer.ReadObject(ms) as FilrChildLibraryFolders;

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
