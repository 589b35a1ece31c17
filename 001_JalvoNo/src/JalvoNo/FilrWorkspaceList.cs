/*
 * One page of workspace records with its count, first and total counters. Each item is read
 * through FilrWorkspace's contract, and no parse helper is provided.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrWorkspaceList
    {
        public FilrWorkspaceList() { }

        [DataMember(Name = "items")]
        public List<FilrWorkspace> WorkspaceList { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "first")]
        public int First { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }
    }
}
