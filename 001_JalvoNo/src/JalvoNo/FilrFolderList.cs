/*
 * Maps one page of a JSON folder listing, with items becoming FolderList alongside the count,
 * first and total paging values, all set by the data contract serializer rather than by the empty
 * constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrFolderList
    {
        public FilrFolderList()
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "items")]
        public List<FilrFolder> FolderList { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "first")]
        public int First { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total { get; set; }
    }
}
