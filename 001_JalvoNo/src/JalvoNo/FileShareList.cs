/*
 * Holds one page of a JSON share listing, filled by the data contract serializer, which maps the
 * keys count, total and items onto the properties; the block comment below shows an empty listing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FileShareList
    {
        /*
         *   {
    "count": 0,
    "total": 0,
    "items": []
}
         * 
         */
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total {get; set;}
      
        [System.Runtime.Serialization.DataMember(Name = "items")]
        public List<FilrShare> Items { get; set; }
    }
}
