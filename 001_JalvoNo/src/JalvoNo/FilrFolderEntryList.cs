/*
 * Holds one page of folder entries parsed from JSON, with the paging values count, first and total
 * beside the items list.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrFolderEntryList
    {
        public FilrFolderEntryList()
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "items")]
        public List<FilrFolderEntry> FolderEntryList { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "first")]
        public int First { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total { get; set; }

        /// <summary>
        /// If ReadObject throws, the empty instance built below is returned rather than null, and
        /// its FolderEntryList is null. Entries parsed here do not go through
        /// FormatFilrFolderEntry, so their FileName and URL fields stay unset.
        /// </summary>
        public static FilrFolderEntryList ConvertToFilrFolderEntryList(string json)
        {
            FilrFolderEntryList ffel = new FilrFolderEntryList();

            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrFolderEntryList));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    ffel = proJsonSerializer.ReadObject(ms) as FilrFolderEntryList;

                }
            }
            catch
            {
            }
            return ffel;
        }
    }
}
