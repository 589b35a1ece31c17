/// <summary>
/// .rest/self/library_tree/7611a0ba-94c1-48b1-80b5-e7f7c003a365
/// Namespace:JalvoNo
/// 
/// Class:FilrChildLibraryFolderItem
/// 
/// 
/// </summary>
/// 
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    /// <summary>
    /// Data contract for one child folder in a library tree listing, read as an item of
    /// FilrChildLibraryFolders.FolderList; only id, title, creation and links are mapped, and the
    /// serializer ignores any other JSON keys.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrChildLibraryFolderItem
    {
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "title")]
        public string Title { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "creation")]
        public FilrFolderCreation Creation { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "links")]
        public List<Link> Links { get; set; }
    }
}
