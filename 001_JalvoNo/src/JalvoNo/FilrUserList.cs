/*
 * Reads and writes a JSON user list, with the user items under "items" plus the integers "count"
 * and "first", using DataContractJsonSerializer in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [Serializable]
    [DataContract]
    public class FilrUserList
    {
        public FilrUserList() { }

        [DataMember(Name = "items")]
        public List<FilrUser> UserList { get; set; }

        /// <summary>
        /// Missing keys leave Count and First at 0 and UserList null.
        /// </summary>
        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "first")]
        public int First { get; set; }

        public static FilrUserList ConvertToFilrUserList(string json)
        {
            FilrUserList list = new FilrUserList();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrUserList));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    list = dc.ReadObject(stream) as FilrUserList;
                }
            }
            catch { list = null; }
            return list;
        }

        public static string ConvertFromFilrUserList(FilrUserList userList)
        {
            string json = string.Empty;
            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrUserList));
                    ser.WriteObject(stream, userList);

                    // WriteObject writes UTF-8, which is decoded here. If serialization throws,
                    // the empty string assigned above is returned.
                    json = System.Text.Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            catch { }

            return json;
        }

    }
}
