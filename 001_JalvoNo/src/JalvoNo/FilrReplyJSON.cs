/*
 * Data-contract types that DataContractJsonSerializer maps to and from the server's JSON; each
 * DataMember names the JSON key its property reads and writes. FilrReply is the root and nests the
 * smaller types for creation, modification, parent binder, description and links. Dates are stored
 * as raw strings under their DataMember and exposed through DateTime properties that parse on
 * every read and fall back to DateTime.MinValue when parsing fails. FilrReply's two static methods
 * turn a JSON string into an object and back, returning null or an empty string instead of
 * throwing.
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
    /// <summary>
    /// Keys absent from the JSON leave their properties null, or 0 for the two counts, because the
    /// serializer only assigns members it finds.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FilrReply
    {
        public FilrReply()
        {
        }

        [DataMember(Name = "id")]
        public string ID {get;set;}

        [DataMember(Name = "title")]
        public string Title { get; set; } 

        [DataMember(Name = "definition")]
        public DefinitionInfo Definition { get; set; }
        [DataMember(Name = "description")]
        public Description Description { get; set; }
        
        [DataMember(Name = "family")]
        public string Family { get; set; }

        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }

        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }

        [DataMember(Name = "href")]
        public string HREF {get;set;}

        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

        [DataMember(Name = "doc_type")]
        public string DocType { get; set; }

        [DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder
        {
            get; set;
        }

        [DataMember(Name = "entry_type")]
        public string EntryType
        {
            get; set;
        }

        [DataMember(Name = "doc_number")]
        public string DocNumber { get; set; }
   
        
        [DataMember(Name = "doc_level")]
        public string DocLevel
        {
            get; set;
        }

        [DataMember(Name = "reply_count")]
        public int ReplyCount { get; set; }

        [DataMember(Name = "total_reply_count")]
        public int TotalReplyCount { get; set; }

        /// <summary>
        /// Parent and top entries reuse the ParentBinder shape, so only their href, id and path
        /// keys are read.
        /// </summary>
        [DataMember(Name = "parent_entry")]
        public ParentBinder ParentEntry { get; set; }

        [DataMember(Name = "top_entry")]
        public ParentBinder TopEntry { get; set; }
        /// <summary>
        /// Any failure is swallowed and yields null, including a null string, which makes GetBytes
        /// throw, or malformed JSON, so the result must be null-checked.
        /// </summary>
        public static FilrReply ConvertFromJsonToFilrReply(string json)
        {
            try
            {
                FilrReply FilrReply;
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(FilrReply));
                // Encoding.Unicode gives UTF-16LE bytes; the serializer's JSON reader detects that
                // encoding from the bytes, so the string is not converted to UTF-8 first.
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    FilrReply = deserializer.ReadObject(ms) as FilrReply;
                }
                return FilrReply;
            }
            catch
            {
            }

            return null;
        }


        /// <summary>
        /// Writes into a UTF-8 byte buffer and decodes it back to a string; on failure the empty
        /// string set below is returned.
        /// </summary>
        public static string ConvertFromFilrReplyToJson(FilrReply reply)
        {
            string jsonStream = string.Empty;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrReply));
                    ser.WriteObject(ms, reply);

                    jsonStream = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                // Debug.Assert only breaks in debug builds; in a release build the failure shows
                // only as the empty result.
                Debug.Assert(false);
            }

            return jsonStream;

        }
    }


    /// <summary>
    /// Build and start times are carried as strings in private DataMember properties, which the
    /// data-contract serializer still reads and writes, and are parsed by the public DateTime
    /// wrappers.
    /// </summary>
    [DataContract]
    public class ReleaseInfoResponse
    {
        public ReleaseInfoResponse()
        {
        }

        /// <summary>
        /// BuildDate parses with the current culture on each read; a missing build_date leaves the
        /// string null, Parse throws, and the property reads as DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "build_date")]     private string buildDateString {get;set;}     public DateTime BuildDate
        {
            get
            {
                try
                {
                    return DateTime.Parse(buildDateString);
                }
                catch
                {
                    Debug.Assert(false);
                }

                return DateTime.MinValue;
            }

        }
        [DataMember(Name = "build_number")]
        public string BuildNumber { get; set; }     
    
        [DataMember(Name = "content_version")]
        public string ContentVersion { get; set; }     
        [DataMember(Name = "licensed_edition")]
        public string LicensedEdition { get; set; }     
        [DataMember(Name = "product_name")]
        public string ProductName { get; set; }     
        [DataMember(Name = "product_version")]
        public string ProductVersion { get; set; }     
        /// <summary>
        /// ServerStartTime follows the same parse-or-MinValue rule as BuildDate.
        /// </summary>
        [DataMember(Name = "server_start_time")]      private string serverStartTimeString { get; set; }     public DateTime ServerStartTime
        {
            get
            {
                try
                {
                    return DateTime.Parse(serverStartTimeString);
                }
                catch
                {
                    Debug.Assert(false);
                }

                return DateTime.MinValue;
            }

        } 
    }


    [DataContract]
    public class RootLinks
    {
        public RootLinks()
        {
        }

        /// <summary>
        /// Holds the top-level links array; each element pairs an href with its rel.
        /// </summary>
        [DataMember(Name = "links")]     public List<Link> links{ get; set; }
    }

    [Serializable]
    [DataContract]
    public class Link
    {
        public Link()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "rel")]
        public string Tag
        {
            get; set;
        }

    }
    /// <summary>
    /// A field may arrive with a values array or a single value; whichever key is absent stays
    /// null.
    /// </summary>
    [DataContract]
    public class CustomField
    {
        public CustomField()
        {
        }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "values")]
        public List<string> Values { get; set; }        
        
        [DataMember(Name = "value")]
        public string Value { get; set; }


    }

    /// <summary>
    /// The same href and rel pair as Link, plus an optional expiration time.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FilrLinks
    {
        public FilrLinks()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "rel")]
        public string Tag
        {
            get; set;
        }

        /// <summary>
        /// A null or empty stored string reads as DateTime.MinValue without a parse attempt, and so
        /// does an unparseable one, so MinValue stands for no expiration in both directions.
        /// </summary>
        [DataMember(Name = "expiration")]     private string expirationDateString { get; set; }     public DateTime ExpirationDate
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(expirationDateString))
                        return DateTime.MinValue;
                    return DateTime.Parse(expirationDateString);
                }
                catch
                {
                    Debug.Assert(false);
                }

                return DateTime.MinValue;
            }

            set
            {
                // Any other time is converted to UTC before formatting. A Local or Unspecified
                // value of 09:30 on a machine at UTC+2 is stored as 07:30:00Z, while a value
                // already of Utc kind is unchanged.
                try
                {
                    // Did they clear this value?
                    if (DateTime.MinValue == value)
                    {
                        // The getter maps an empty string back to MinValue, so clearing
                        // round-trips.
                        expirationDateString = string.Empty;
                        return;
                    }


                    // Need to format the date correctly.  Filr won't understand it otherwise.
                    expirationDateString = value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
                }
                catch
                {
                    Debug.Assert(false);
                    // After a formatting failure the stored value is cleared, so the getter
                    // reports MinValue rather than an earlier time.
                    expirationDateString = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// The constructor seeds the date with the current time. The data-contract serializer creates
    /// instances without running constructors, though, so a deserialized object with no date key
    /// keeps a null string and Date reads as MinValue.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ModificationInfo
    {
        public ModificationInfo()
        {
            dateString = DateTime.Now.ToString();
        }

        /// <summary>
        /// The setter writes value.ToString() in the current culture, so the JSON date text depends
        /// on the machine's culture; the getter parses it back under that same culture.
        /// </summary>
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
                    Debug.Assert(false);
                }

                return DateTime.MinValue;
            }

            set
            {
                dateString = value.ToString();
            }
        }

        [DataMember(Name = "date")]
        private string dateString { get; set; }


        [DataMember(Name = "principal")]
        public PrincipalInfo Principal
        {
            get; set;
        }
    }


    /// <summary>
    /// Holds the same date and principal pair as ModificationInfo, with the same constructor
    /// seeding and parse-or-MinValue rule.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CreationInfo
    {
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
                    Debug.Assert(false);
                }

                return DateTime.MinValue;
            }

            set
            {
                dateString = value.ToString();
            }
        }

        [DataMember(Name = "date")]
        private string dateString { get; set; }


        [DataMember(Name = "principal")]
        public PrincipalInfo Principal
        {
            get; set;
        }

        public CreationInfo()
        {
            dateString = DateTime.Now.ToString();
        }
    }


    /// <summary>
    /// Identifies the user behind a creation or modification by id and href.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrincipalInfo
    {
        public PrincipalInfo()
        {
        }

        [DataMember(Name = "href")]
        public string HREF {get; set; }

        [DataMember(Name = "id")]
        public string ID
        {
            get; set;
        }
    }

    /// <summary>
    /// Used for the parent binder and for parent and top entries; path stays null when the JSON has
    /// no path key.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParentBinder
    {
        public ParentBinder()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "id")]
        public string ID
        {
            get; set;
        }

        [DataMember(Name = "path")]
        public string Path
        {
            get; set;
        }
    }
    [Serializable]
    [DataContract]
    public class DefinitionInfo
    {
        public DefinitionInfo()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "id")]
        public string ID
        {
            get; set;
        }
    }
    [Serializable]
    [DataContract]
    public class LocaleInfo
    {
        public LocaleInfo()
        {
        }

        [DataMember(Name = "country")]
        public string Country { get; set; }

        [DataMember(Name = "language")]
        public string Language
        {
            get; set;
        }
    }


    [Serializable]
    [DataContract]
    public class WorkspaceInfo
    {
        public WorkspaceInfo()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "id")]
        public string ID
        {
            get; set;
        }
    }

    [Serializable]
    [DataContract]
    public class Description
    {
        public Description()
        {
        }

        [DataMember(Name = "format")]
        public string Format { get; set; }

        [DataMember(Name = "text")]
        public string Text
        {
            get; set;
        }
    }
    [Serializable]
    [DataContract]
    public class UserAvatar
    {
        public UserAvatar()
        {
        }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }
        /// <summary>
        /// Links is a public field rather than a property; the serializer treats DataMember fields
        /// the same way.
        /// </summary>
        [DataMember(Name = "links")]
        public List<Link> Links;
    }
    /// <summary>
    /// Declares no data members, so it writes as an empty JSON object and ignores every key when
    /// read.
    /// </summary>
    [DataContract]
    public class FileNames
    {
        public FileNames()
        {
        }

    }

    /// <summary>
    /// Each flag defaults to false when its key is missing from the JSON.
    /// </summary>
    [DataContract]
    public class SharingAccessRights
    {
        public SharingAccessRights()
        {
        }

        [DataMember(Name = "internal")]
        public bool Internal { get; set; }

        [DataMember(Name = "external")]
        public bool External { get; set; }

        [DataMember(Name = "public")]
        public bool Public { get; set; }

        [DataMember(Name = "public_link")]
        public bool PublicLink { get; set; }

        [DataMember(Name = "grant_reshare")]
        public bool Grant_Reshare { get; set; }
    }

}
