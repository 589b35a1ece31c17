/*
 * Data contracts for the rooms, topics, comments and replies of a team-collaboration API, read
 * from and written to JSON by DataContractJsonSerializer. Most members set EmitDefaultValue to
 * false, so written JSON leaves out null strings and lists and carries only the members that are
 * filled. Rooms and topics arrive in paged lists carrying count and first, and objects refer to
 * one another through small brief types holding id, href and type. Only the room list has a static
 * converter here, and it returns null rather than throwing.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;


namespace JalvoNo
{
    [DataContract]
    public class TeamWorksRoom
    {
        public TeamWorksRoom()
        {
        }


        /// <summary>
        /// With EmitDefaultValue false, a null ID is omitted from written JSON rather than written
        /// as null.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string ID { get; set; }

        [DataMember(Name = "display_name", EmitDefaultValue = false)]
        public string DisplayName { get; set; }

        [DataMember(Name = "href", EmitDefaultValue = false)]
        public string HREF { get; set; }

        [DataMember(Name = "creation", EmitDefaultValue = false)]
        public CreationInfo Creation { get; set; }

        [DataMember(Name = "links", EmitDefaultValue = false)]
        public List<Link> Links { get; set; }


        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string type { get; set; }

        [DataMember(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(Name = "owner", EmitDefaultValue = false)]
        public FilrFileOwningEntity owner { get; set; }

        [DataMember(Name = "@type", EmitDefaultValue = false)]
        public string ObjectType { get; set; }

    }
    [DataContract]
    public class TeamWorksRoomList
    {
        public TeamWorksRoomList()
        {

        }

        [DataMember(Name = "items")]
        public List<TeamWorksRoom> Items { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "first")]
        public int First { get; set; }

        /// <summary>
        /// Unlike first and count, next is kept as a string.
        /// </summary>
        [DataMember(Name = "next")]
        public string Next { get; set; }


        /// <summary>
        /// Any failure yields null instead of an exception, including one from a null json
        /// argument.
        /// </summary>
        public static TeamWorksRoomList ConvertToTeamWorksRoomList(string json)
        {
            try
            {
                DataContractJsonSerializerSettings microsoftDateHandlingSettings = new DataContractJsonSerializerSettings();
                // This setting makes dictionary members read as plain JSON objects keyed by name
                // instead of arrays of key and value pairs.
                microsoftDateHandlingSettings.UseSimpleDictionaryFormat = true;
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(TeamWorksRoomList), microsoftDateHandlingSettings);
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    return deserializer.ReadObject(ms) as TeamWorksRoomList;
                }
            }
            catch
            {
            }
            return null;
        }
    }

    /// <summary>
    /// Unlike CreationInfo, this type keeps the raw date string public, reads a user key instead of
    /// principal, and returns MinValue on a failed parse without a debug assertion.
    /// </summary>
    [DataContract]
    public class TeamWorksCreationInfo
    {
        /// <summary>
        /// The serializer skips this constructor when it builds the object, so a missing date key
        /// leaves the string null and Date reads as MinValue.
        /// </summary>
        public TeamWorksCreationInfo()
        {
            dateString = DateTime.Now.ToString();
        }

        public DateTime Date
        {
            get
            {
                try
                {
                    return DateTime.Parse(dateString);
                }
                catch
                {

                }

                return DateTime.MinValue;
            }

            set
            {
                // The setter stores value.ToString() in the current culture, which is the format
                // the getter parses back.
                dateString = value.ToString();
            }
        }

        [DataMember(Name = "date")]
        public string dateString { get; set; }


        [DataMember(Name = "user")]
        public TeamWorksMemberBrief user_info { get; set; }
    }


    /// <summary>
    /// Creation uses TeamWorksCreationInfo, which carries a user, while modification reuses
    /// CreationInfo, which carries a principal; both parse their date key the same way.
    /// </summary>
    [DataContract]
    public class TeamWorksTopic
    {
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string ID { get; set; }

        [DataMember(Name = "creation", EmitDefaultValue = false)]
        public TeamWorksCreationInfo creation_info { get; set; }

        [DataMember(Name = "body", EmitDefaultValue = false)]
        public string Body { get; set; }

        [DataMember(Name = "href", EmitDefaultValue = false)]
        public string HREF { get; set; }

        [DataMember(Name = "comment_count", EmitDefaultValue = false)]
        public string CommentCount { get; set; }

        [DataMember(Name = "modification", EmitDefaultValue = false)]
        public CreationInfo Modification { get; set; }

        [DataMember(Name = "links", EmitDefaultValue = false)]
        public List<Link> Links { get; set; }


        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string type { get; set; }



        [DataMember(Name = "owner", EmitDefaultValue = false)]
        public FilrFileOwningEntity owner { get; set; }

        /// <summary>
        /// Room is a brief reference with id, href and type, not a full TeamWorksRoom.
        /// </summary>
        [DataMember(Name = "room", EmitDefaultValue = false)]
        public TeamWorksRoomBrief Room { get; set; }


        [DataMember(Name = "attachments", EmitDefaultValue = false)]
        public List<TeamWorksAttachment> Attachments { get; set; }

    }

    /// <summary>
    /// Carries total where the room list carries next. Its members have no EmitDefaultValue
    /// setting, so null members are written as null.
    /// </summary>
    [DataContract]
    public class TeamWorksTopicList
    {
        public TeamWorksTopicList()
        {

        }

        [DataMember(Name = "items")]
        public List<TeamWorksTopic> Items { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "first")]
        public int First { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }
    }

    /// <summary>
    /// Brief reference types write every member, null or not, because EmitDefaultValue is left at
    /// its default.
    /// </summary>
    [DataContract]
    public class TeamWorksTopicBrief
    {
        public TeamWorksTopicBrief()
        {

        }
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }



    }

    [DataContract]
    public class TeamWorksRoomBrief
    {
        public TeamWorksRoomBrief()
        {

        }
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }



    }

    [DataContract]
    public class TeamWorksCommentBrief
    {
        public TeamWorksCommentBrief()
        {

        }
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }



    }




    /// <summary>
    /// Has the topic fields plus a link to its topic, both as a brief reference and as a bare
    /// topic_id, and a parent_comment reference.
    /// </summary>
    [DataContract]
    public class TeamWorksComment
    {

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string ID { get; set; }

        [DataMember(Name = "creation", EmitDefaultValue = false)]
        public TeamWorksCreationInfo creation_info { get; set; }

        [DataMember(Name = "body", EmitDefaultValue = false)]
        public string Body { get; set; }

        [DataMember(Name = "href", EmitDefaultValue = false)]
        public string HREF { get; set; }

        [DataMember(Name = "comment_count", EmitDefaultValue = false)]
        public string CommentCount { get; set; }

        [DataMember(Name = "modification", EmitDefaultValue = false)]
        public CreationInfo Modification { get; set; }

        [DataMember(Name = "links", EmitDefaultValue = false)]
        public List<Link> Links { get; set; }


        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string type { get; set; }


        [DataMember(Name = "topic", EmitDefaultValue = false)]
        public TeamWorksTopicBrief Topic { get; set; }

        [DataMember(Name = "parent_comment", EmitDefaultValue = false)]
        public TeamWorksCommentBrief ParentComment { get; set; }

        [DataMember(Name = "topic_id", EmitDefaultValue = false)]
        public string TopicId { get; set; }

        [DataMember(Name = "room", EmitDefaultValue = false)]
        public TeamWorksRoomBrief Room { get; set; }


        [DataMember(Name = "attachments", EmitDefaultValue = false)]
        public List<TeamWorksAttachment> Attachments { get; set; }

    }

    /// <summary>
    /// Wraps only the id of a reply's parent entry.
    /// </summary>
    [DataContract]
    public class TeamWorksReplyParentEntry
    {
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string ID { get; set; }
    }

    /// <summary>
    /// Uses the same keys as FilrReply for description, reply_count and parent_entry. The body is a
    /// Description object, reply_count maps to CommentCount, and parent_entry supplies the topic id
    /// through TeamWorksReplyParentEntry.
    /// </summary>
    [DataContract]
    public class TeamWorksReply
    {

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public string ID { get; set; }

        [DataMember(Name = "creation", EmitDefaultValue = false)]
        public CreationInfo creation_info { get; set; }

        [DataMember(Name = "description", EmitDefaultValue = false)]
        public Description Body { get; set; }

        [DataMember(Name = "modification", EmitDefaultValue = false)]
        public CreationInfo Modification { get; set; }

        [DataMember(Name = "links", EmitDefaultValue = false)]
        public List<Link> Links { get; set; }

        [DataMember(Name = "title", EmitDefaultValue = false)]
        public string Title { get; set; }

        [DataMember(Name = "reply_count", EmitDefaultValue = false)]
        public string CommentCount { get; set; }

        [DataMember(Name = "parent_entry", EmitDefaultValue = false)]
        public TeamWorksReplyParentEntry TopicId { get; set; }

    }



    /// <summary>
    /// Wraps a single TeamWorksComment under the entity key.
    /// </summary>
    [DataContract]
    public class TeamWorksTopicEntity
    {
        [DataMember(Name = "entity")]
        public TeamWorksComment Entity
        {
            get; set;
        }

    }

    /// <summary>
    /// Entity holds the items array of replies, and Count holds the count sent alongside it.
    /// </summary>
    [DataContract]
    public class TeamWorksReplyEntity
    {
        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "items")]
        public List<TeamWorksReply> Entity
        {
            get; set;
        }
    }


    /// <summary>
    /// Holds an avatar href and its links, without the id that UserAvatar has.
    /// </summary>
    [DataContract]
    public class TeamWorksUserAvatar
    {
        [DataMember(Name = "href")]
        public string HREF { get; set; }
        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

    }
}
