/*
 * Paged-list data contract that pairs an items array with count, first and total counters. Its
 * items are read with FilrBinder's contract, and it has no parse helper.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrDefinitionsList
    {
        public FilrDefinitionsList() { }

        [DataMember(Name = "items")]
        public List<FilrBinder> DefinitionList { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "first")]
        public int First { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }
    }
}
