/*
 * Holds one page of binder results, the items plus count, first and total counters. It parses that
 * page from JSON the same way FilrBinder parses a single record, and each item is read through
 * FilrBinder's contract.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrBinderList
    {
        public FilrBinderList() { }

        [DataMember(Name = "items")]
        public List<FilrBinder> BinderList { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "first")]
        public int First { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        public static FilrBinderList ConvertToFilrBinderList(string json)
        {
            FilrBinderList list = new FilrBinderList();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrBinderList));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    list = dc.ReadObject(stream) as FilrBinderList;
                }
            }
            catch { }
            // On a parse failure the empty list object created above is returned, so BinderList is
            // null and all three counters are 0.
            return list;
        }
    }
}
