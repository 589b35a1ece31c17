/*
 * Reads and writes a reply thread as a recursive tree with DataContractJsonSerializer, in the same
 * way as the single-reply converters. Each node holds one FilrReply under item and its replies as
 * further nodes under children.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System;
using System.Collections.Generic;


namespace JalvoNo
{
    [Serializable]
    [DataContract]
    public class FilrReplyTree
    {
        public FilrReplyTree()
        {
        }

        [DataMember(Name = "item")]
        public FilrReply ReplyDetails { get; set; }
        /// <summary>
        /// A node whose JSON has no children key keeps a null list, not an empty one, so code
        /// walking the tree must check for null at each level.
        /// </summary>
        [DataMember(Name = "children")]
        public List<FilrReplyTree> ChildNodeList { get; set; }

        public static FilrReplyTree ConvertToFilrReplyTree(string json)
        {
            // This placeholder is replaced either by the deserialized object or by null when
            // reading fails, so an empty tree is never returned.
            FilrReplyTree FilrReply = new FilrReplyTree();
            try
            {
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(FilrReplyTree));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    FilrReply = deserializer.ReadObject(ms) as FilrReplyTree;
                }
            }
            catch
            {
                Debug.Assert(false);
                FilrReply = null;
            }

            return FilrReply;
        }

        /// <summary>
        /// Returns the empty string when serialization fails.
        /// </summary>
        public static string ConvertFromFilrReplyTree(FilrReplyTree replyTree)
        {
            string jsonStream = string.Empty;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrReplyTree));
                    ser.WriteObject(ms, replyTree);

                    jsonStream = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                Debug.Assert(false);
            }

            return jsonStream;
        }
    }
}
