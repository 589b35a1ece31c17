/*
 * Shared JSON contract for a user: names, contact, entity type, creation info, links, workspace,
 * avatar, disk usage and sharing settings. FilrUser reads and writes JSON through this type
 * directly, and FilrUserBrief adds the email address on top.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace JalvoNo
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FilrUserBriefBase
    {
        /// <summary>
        /// DataContractJsonSerializer does not run this constructor, so every member of a parsed
        /// user starts as null, 0 or false until its key is read.
        /// </summary>
        public FilrUserBriefBase()
        {
            
        }
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "href")]
        public string HREF { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "title")]
        public string Title { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "first_name")]
        public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "last_name")]
        public string LastName { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "middle_name")]
        public string MiddleName { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "phone")]
        public string Phone { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "entity_type")]
        public string EntityType { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "links")]
        public List<Link> Links { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "workspace")]
        public WorkspaceInfo WorkSpace { get; set; }
        /// <summary>
        /// The lowercase member name has no effect on JSON; the key comes from the DataMember
        /// attribute.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "avatar")]
        public UserAvatar avatar { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "permalink")]
        public string Permalink { get; set; }
        /// <summary>
        /// Stored as long, so values above the int limit of 2,147,483,647 are read without
        /// overflow; absent keys read as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "disk_space_quota")]
        public long DiskSpaceQuota { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "disk_space_used")]
        public long DiskSpaceUsed { get; set; }
        /// <summary>
        /// Two separate FilrShareConfig instances, one per key; either one is null when its key is
        /// missing from the JSON.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "global_share_config")]
        public FilrShareConfig GlobalShareConfig { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "workspace_share_config")]
        public FilrShareConfig WorkspaceShareConfig { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "email_plugin_config")]
        public FilrUserEmailPluginConfig EmailPluginConfig { get; set; }
    }
}
