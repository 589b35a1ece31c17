/*
 * Turns JSON response text into typed objects with DataContractJsonSerializer: a user profile, a
 * file's details, a process block policy and directory details. Each outer response type pairs a
 * "data" member with a "result" string. Each also has a static converter that encodes the text,
 * reads it from a memory stream and returns the object, or null when any step throws. Nested types
 * such as ParentBinder, CreationInfo, ModificationInfo and Link are shared among the detail
 * classes, so changing one alters every response that embeds it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace JalvoNo
{
    #region user information
    /// <summary>
    /// Json Serializable data contract for user information
    /// </summary>
    [DataContract]
    public class FilrUserResponse
    {
        /// <summary>
        /// User profile information
        /// </summary>
        [DataMember(Name = "data")]
        public UserResponse UserDetails { get; set; }
        /// <summary>
        /// json result info
        /// </summary>
        [DataMember(Name = "result")]
        public string Result { get; set; }

        /// <summary>
        /// converts the json string to Filruser response
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static FilrUserResponse ConvertToFilrUserResponse(string json)
        {
            // This instance is never returned: the try block replaces it with the deserialized
            // object and the catch replaces it with null, so callers must check for null.
            FilrUserResponse response = new FilrUserResponse();
            try
            {
                // A new serializer is built on every call. Keys are matched against the DataMember
                // Name values, so a key with different spelling or case is ignored and its member
                // keeps its default.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(
           typeof(FilrUserResponse));
                // The text is encoded as UTF-16 bytes, which the JSON reader detects from the byte
                // pattern. A null json makes GetBytes throw and an empty string makes ReadObject
                // throw, so both end in a null result.
                using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    response = ser.ReadObject(stream) as FilrUserResponse;
                }
            }
            catch { response = null; }
            // Malformed JSON, a type mismatch in any single member, or a literal JSON null all
            // yield null here, and no exception reaches the caller.
            return response;
        }

        /// <summary>
        /// user details
        /// </summary>
        [DataContract]
        public class UserResponse
        {
            /// <summary>
            /// Every member is optional while reading: a missing key leaves a string or object null
            /// and a list null rather than empty.
            /// </summary>
            [DataMember(Name = "id")]
            public string ID { get; set; }
            [DataMember(Name = "name")]
            public string Name { get; set; }
            [DataMember(Name = "first_name")]
            public string FirstName { get; set; }
            [DataMember(Name = "last_name")]
            public string LastName { get; set; }
            [DataMember(Name = "title")]
            public string Title { get; set; }
            [DataMember(Name = "family")]
            public string Family { get; set; }
            [DataMember(Name = "entity_type")]
            public string EntityType { get; set; }
            [DataMember(Name = "parent_binder")]
            public ParentBinder ParentBinder { get; set; }
            [DataMember(Name = "creation")]
            public CreationInfo Creation { get; set; }
            [DataMember(Name = "modification")]
            public ModificationInfo Modification { get; set; }
            [DataMember(Name = "href")]
            public string HREF { get; set; }
            [DataMember(Name = "email")]
            public string Email { get; set; }
            [DataMember(Name = "permalink")]
            public string Permalink { get; set; }
            [DataMember(Name = "links")]
            public List<Link> Links { get; set; }
            [DataMember(Name = "permalinks")]
            public List<Link> Permalinks { get; set; }
            /// <summary>
            /// Quota and usage are read as 64-bit signed numbers. A fractional or out-of-range
            /// value fails the whole conversion, not just this member.
            /// </summary>
            [DataMember(Name = "disk_space_quota")]
            public Int64 DiskSpaceQuota { get; set; }
            [DataMember(Name = "disk_space_used")]
            public Int64 DiskSpaceUsed { get; set; }
            [DataMember(Name = "description")]
            public Description Description { get; set; }
        }
    }
    #endregion user information

    #region File Info

    [DataContract]
    public class FileInfoResponse
    {
        [DataMember(Name = "data")]
        public FileDetails FileDetails;

        [DataMember(Name = "result")]
        public string result;

        /// <summary>
        /// converts the json string to file info response
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static FileInfoResponse ConvertToFileInfoResponse(string json)
        {
            FileInfoResponse response = new FileInfoResponse();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(
           typeof(FileInfoResponse));
                using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    response = ser.ReadObject(stream) as FileInfoResponse;
                }
            }
            catch { response = null; }
            return response;
        }
    }

    [DataContract]
    public class FileDetails
    {
        [DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder;

        [DataMember(Name = "permalink")]
        public string Permalink { get; set; }

        [DataMember(Name = "major_version")]
        public int MajorVersion { get; set; }

        /// <summary>
        /// Missing boolean keys read as false, so an absent "can_modify" or "can_read" cannot be
        /// told apart from an explicit false.
        /// </summary>
        [DataMember(Name = "can_modify")]
        public bool CanModify { get; set; }

        [DataMember(Name = "locally_modified")]
        public bool IsLocallyModified { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }

        [DataMember(Name = "version_number")]
        public int VersionNumber { get; set; }

        [DataMember(Name = "minor_version")]
        public int MinorVersion { get; set; }

        [DataMember(Name = "can_read")]
        public bool CanRead { get; set; }

        /// <summary>
        /// Length is unsigned, so a negative "length" in the JSON makes the whole file response
        /// come back null.
        /// </summary>
        [DataMember(Name = "length")]
        public UInt64 Length { get; set; }

        [DataMember(Name = "local_name")]
        public string LocalName { get; set; }

        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "md5")]
        public string MD5 { get; set; }

        [DataMember(Name = "owning_entity")]
        public OwningEntry OwningEntity { get; set; }

        [DataMember(Name = "links")]
        public List<Link> Links;

        /// <summary>
        /// A missing "shares" key leaves ShareList null, so callers need a null check before
        /// enumerating it.
        /// </summary>
        [DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }
    }
    #endregion File Info


    #region File Block Policy info

    /// <summary>
    /// Carries one flag and two process-name lists from the "data" member of a block policy
    /// response. Nothing in this class compares a process against those lists.
    /// </summary>
    [DataContract]
    public class BlockPolicyData
    {
        [DataMember(Name = "allow_unlisted_processes")]
        public bool allowUnListedProcesses { get; set; }

        [DataMember(Name = "blocked_processes")]
        public List<string> blockedProcessesList { get; set; }

        [DataMember(Name = "allowed_processes")]
        public List<string> allowedProcessesList { get; set; }

    }

    [DataContract]
    public class BlockPolicy
    {
        [DataMember(Name = "data")]
        public BlockPolicyData blockPolicyData;

        /// <summary>
        /// The string.Empty initializer only affects objects made with new. The serializer creates
        /// instances without running field initializers, so a parsed response lacking "result" has
        /// null here.
        /// </summary>
        [DataMember(Name = "result")]
        public string result = string.Empty;

        public static BlockPolicy ConvertToBlockPolicy(string json)
        {
            BlockPolicy response = new BlockPolicy();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(
           typeof(BlockPolicy));
                using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    response = ser.ReadObject(stream) as BlockPolicy;
                }
            }
            catch { response = null; }
            return response;
        }
    }

    #endregion


    #region Directory Info
    [DataContract]
    public class DirectoryInfoResponse
    {
        [DataMember(Name = "data")]
        public DirectoryDetails DirectoryDetails;

        /// <summary>
        /// As in BlockPolicy, this default holds for hand-built instances only; after
        /// deserialization a missing "result" is null.
        /// </summary>
        [DataMember(Name = "result")]
        public string result = string.Empty;

        /// <summary>
        /// converts the json string to directory info response
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static DirectoryInfoResponse ConvertToDirectoryInfoResponse(string json)
        {
            // A missing "data" key does not fail the conversion: the response comes back non-null
            // with DirectoryDetails null, so check both levels.
            DirectoryInfoResponse response = new DirectoryInfoResponse();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(
           typeof(DirectoryInfoResponse));
                using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    response = ser.ReadObject(stream) as DirectoryInfoResponse;
                }
            }
            catch { response = null; }
            return response;
        }
    }
    #endregion Directory Info
}
