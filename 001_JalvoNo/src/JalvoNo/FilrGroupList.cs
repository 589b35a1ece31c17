/*
 * Holds a page of groups read from or written as JSON. Each item uses the full FilrGroup contract,
 * so email_address is kept. ConvertToFilrGroupList returns null on failure, and
 * ConvertFromFilrGroupList returns an empty string on failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrGroupList
    {
        public FilrGroupList()
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "items")]
        public List<FilrGroup> GroupList { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "first")]
        public int First { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total { get; set; }

        public static FilrGroupList ConvertToFilrGroupList(string json)
        {
            // Placeholder only: it is replaced by the read result or by null.
            FilrGroupList groupList = new FilrGroupList();

            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrGroupList));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    groupList = proJsonSerializer.ReadObject(ms) as FilrGroupList;

                }
            }
            catch
            {
                groupList = null;
            }
            return groupList;
        }

        /// <summary>
        /// Writes the list together with its FilrGroup items. The items match the declared item
        /// type, so no base copy is needed, and email_address appears in the output, unlike in
        /// ConvertFromFilrGroupToJson.
        /// </summary>
        public static string ConvertFromFilrGroupList(FilrGroupList userList)
        {
            string ret = string.Empty;

            try
            {

                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer serilizer = new DataContractJsonSerializer(typeof(FilrGroupList));

                    serilizer.WriteObject(ms, userList);

                    ret = Encoding.UTF8.GetString(ms.ToArray());

                }

            }
            catch
            {

            }

            return ret;
        }
    }
}
