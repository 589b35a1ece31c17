/*
 * Maps JSON bodies from a REST service onto data-contract classes and back, and every conversion
 * goes through DataContractJsonSerializer. Most classes pair [DataMember] properties, whose Name
 * gives the JSON key, with a static ConvertTo... method that parses a string and, in several
 * classes, a ConvertFrom... method that writes UTF-8 JSON. Parse errors are swallowed: some
 * readers return null and others return the empty instance they created first, so callers must
 * know which kind they call. Email attachments and library listings also reshape parsed items into
 * FilrFolderEntry objects. Share expiry and sharing dates stay raw strings behind DateTime wrapper
 * properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace JalvoNo
{
    /// <summary>
    /// root/self/file_properties/emailAttachments - Description: Email Attachments can be fetched via this endpoint
    /// </summary>
    [DataContract]
    public class FilrEmailAttachment
    {
        /// <summary>
        /// These defaults apply only to objects built with new. DataContractJsonSerializer does not
        /// run constructors when it reads JSON, so a parsed attachment whose JSON lacks "mail_link"
        /// or "attachment_name" has a null MailLink or AttachmentName instead of these values.
        /// </summary>
        public FilrEmailAttachment()
        {
            ShareId = 0;
            LinkDownloadLimit = 0;
            LinkDownloadsAvailable = 0;
            AttachedEntity = 0;
            AttachmentSize = 0;
            AttachmentName = string.Empty;
            MailLink = new FilrEmailLink();
        }

        /// <summary>
        /// Share ID 
        /// </summary>
        [DataMember(Name = "share_id")] public int ShareId { get; set; }

        /// <summary>
        /// Link download Limit
        /// </summary>
        [DataMember(Name = "link_download_limit")] public int LinkDownloadLimit { get; set; }

        /// <summary>
        /// Link download available
        /// </summary>
        [DataMember(Name = "link_downloads_available")] public int LinkDownloadsAvailable { get; set; }

        /// <summary>
        /// Owning entiity for email attachment file
        /// </summary>
        [DataMember(Name = "attached_entity")] public int AttachedEntity { get; set; }

        /// <summary>
        /// Attachment File Size
        /// </summary>
        [DataMember(Name = "attachment_size")] public long AttachmentSize { get; set; }

        /// <summary>
        /// Attachment File Name
        /// </summary>
        [DataMember(Name = "attachment_name")] public string AttachmentName { get; set; }

        /// <summary>
        /// Structure containing Download Href
        /// </summary>
        [DataMember(Name = "mail_link")] public FilrEmailLink MailLink { get; set; }


        /// <summary>
        /// Convert a Filr JSon email attachment string to a Filr Folder Entry Object
        /// </summary>
        /// <param name="json">A Filr JSon string</param>
        public static FilrFolderEntry ConvertToFilrFolderEntry(string json)
        {
            FilrEmailAttachment filrEmailAttachment = new FilrEmailAttachment();
            FilrFolderEntry filrFolderEntryRsp = new FilrFolderEntry();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof (FilrEmailAttachment));
                // The string becomes UTF-16 bytes through Encoding.Unicode, and the serializer's
                // JSON reader detects that encoding. A null json makes GetBytes throw, which lands
                // in the catch below and yields null.
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    filrEmailAttachment = ser.ReadObject(ms) as FilrEmailAttachment;

                    // The bool from FormatFilrFolderEntry is ignored. An entry that was only
                    // partly filled, for example when MailLink is null, is still returned instead
                    // of null.
                    FormatFilrFolderEntry(ref filrFolderEntryRsp, filrEmailAttachment);
                }
            }
            catch
            {
                // Any parse error, including null or malformed JSON, gives null rather than an
                // empty entry.
                filrFolderEntryRsp = null;
            }

            return filrFolderEntryRsp;
        }


        /// <summary>
        /// Convert Filr email atachment object to a Filr folder entry object.
        /// </summary>
        /// <param name="rsp">Filr Folder Entry object</param>
        /// <param name="att">Filr Email Attachment</param>
        public static bool FormatFilrFolderEntry(ref FilrFolderEntry rsp, FilrEmailAttachment att)
        {
            // rsp is filled in place, and the method returns true only if every copy below ran. On
            // failure rsp may already hold some values. A null att throws at the first check,
            // before anything is copied, and the method returns false.
            bool retVal = false;

            try
            {
                // A null or empty name leaves rsp.FileName untouched, so it keeps whatever value
                // the caller's entry already had.
                if( !String.IsNullOrEmpty(att.AttachmentName))
                {

                    // Look for time stamp "(######)"
                    rsp.FileName = att.AttachmentName;

                    // Only the first "(" and the first ")" are used. In "a(1)b(2).txt" the text
                    // "1" is taken and the second group is left in the name.
                    int n1 = rsp.FileName.IndexOf("(");
                    int n2 = rsp.FileName.IndexOf(")");

                    // This inner try keeps a bad stamp from stopping the rest of the copy.
                    // Non-digit text between the brackets makes long.Parse throw a
                    // FormatException, which is caught here, and the name keeps its brackets.
                    try
                    {
                        if (n1 != -1 && n2 != -1)
                        {
                            // Worked example: for "a(123)b.txt", n1 = 1 and n2 = 5, so tsLen = 5 -
                            // 1 - 1 = 3, and "123" is read as milliseconds since the Unix epoch.
                            int tsLen = n2 - n1 - 1;

                            // A zero length from "()" skips the check, and so does a negative
                            // length when the first ")" comes before the first "(". The name is
                            // then kept as is.
                            if (tsLen > 0)
                            {
                                // FromUnixTimeMilliseconds returns a zero-offset value, so its
                                // day, month and year are UTC and line up with the UtcNow parts
                                // compared below. A number outside its range throws and is caught
                                // by the inner catch.
                                DateTimeOffset time = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(rsp.FileName.Substring(n1 + 1, tsLen)));

                                // Remove the time stamp when it is from today.
                                if (time.Day == DateTime.UtcNow.Date.Day && time.Month == DateTime.UtcNow.Date.Month && time.Year == DateTime.UtcNow.Date.Year)
                                {
                                    // The stamp is cut out with its brackets: with a stamp S from
                                    // today's UTC date, "a(S)b.txt" becomes "ab.txt". A stamp from
                                    // any other day leaves the name whole.
                                    string name = rsp.FileName.Substring(0, n1) + rsp.FileName.Substring(n2 + 1);
                                    rsp.FileName = name;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Summary -
                rsp.length = att.AttachmentSize.ToString(); //File size
                // MailLink is null when the parsed JSON had no "mail_link". In that case this line
                // throws, the outer catch returns false, and rsp keeps only the name and length
                // set above.
                rsp.FileDownloadURL = att.MailLink.Href;    //Download link
                // Numeric ids are stored as decimal text, so a key missing from the JSON arrives
                // here as "0".
                rsp.ID = att.ShareId.ToString();            //Share Id required for creating link

                // owning entity
                rsp.OwningEntity = new FilrFileOwningEntity();
                // Any owning entity the caller's rsp already had is replaced by a new one. The new
                // one holds only this id, and its Href and Type stay null.
                rsp.OwningEntity.Id = att.AttachedEntity.ToString();    // Needed to create share link

                retVal = true;
            }
            catch
            {
            }

            return retVal;
        }
    }


    /// <summary>
    /// JSon Structure for "owning_entity" in root/self/file/emailAttachments
    /// which is the entity that got the file.
    /// </summary>
    [DataContract]
    public class FilrFileOwningEntity
    {
        /// <summary>
        /// Id defaults to empty only for objects built with new. A deserialized owning entity
        /// without an "id" key has a null Id.
        /// </summary>
        public FilrFileOwningEntity()
        {
            Id = "";
        }


        [DataMember(Name = "id")]                       // Id of owning entity, which has the Attachment.
        public string Id { get; set; }

        [DataMember(Name = "href")]                     // Owning entitiy href
        public string Href { get; set; }

        [DataMember(Name = "type")]                     // Type of owning entity
        public string Type { get; set; }

    }

    /// <summary>
    /// Keeps the date exactly as the JSON gives it. Nothing here parses it, so callers that need a
    /// DateTime must convert the string themselves.
    /// </summary>
    [DataContract]
    public class FilrFileModification
    {
        public FilrFileModification()
        {
        }

        [DataMember(Name = "date")]
        public string Date { get; set; }        // Versions/ Last modification date
    }

    /// <summary>
    /// As with FilrFileModification, the creation date stays raw text and is never parsed in this
    /// class.
    /// </summary>
    [DataContract]
    public class FilrFolderCreation
    {
        public FilrFolderCreation()
        {
        }

        [DataMember(Name = "date")]
        public string Date { get; set; }        // Creation date
    }

    /// <summary>
    /// JSON structure for "/folders/###/library_files"
    /// </summary>
    [DataContract]
    public class FilrChildLibraryFiles
    {
        /// <summary>
        /// Count and Total are copied as received. Nothing checks them against Items, which is null
        /// when the JSON has no "items" key.
        /// </summary>
        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        [DataMember(Name = "items")]
        public List<FilrChildLibraryFileItem> Items { get; set; }

        /// <summary>
        /// The serializer writes UTF-8 bytes, so they are decoded with Encoding.UTF8 to build the
        /// string. Any failure returns an empty string, not null.
        /// </summary>
        public static string ConvertFromFilrChildLibraryFiles(FilrChildLibraryFiles fclf)
        {
            string json = string.Empty;

            try
            {
                // convert it back into a string to return
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrChildLibraryFiles));
                    ser.WriteObject(ms, fclf);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                ;
            }

            return json;
        }


        /// <summary>
        /// Unlike most readers in this file, a failure here yields null, not the empty instance
        /// created first.
        /// </summary>
        public static FilrChildLibraryFiles ConvertToFilrChildLibraryFiles(string json)
        {
            FilrChildLibraryFiles f_clf = new FilrChildLibraryFiles();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrChildLibraryFiles));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    f_clf = ser.ReadObject(ms) as FilrChildLibraryFiles;
                }
            }
            catch { f_clf = null; }

            return f_clf;
        }
    }

    /// <summary>
    /// FilR share access JSON structure
    /// </summary>

    [DataContract]
    public class FilrShareAccess
    {
        [DataMember(Name = "role")]
        public string Role { get; set; }

        [DataMember(Name = "sharing")]
        public SharingAccessRights AccessRights { get; set; }

        public FilrShareAccess()
        {
        }

        /// <summary>
        /// Parse errors are swallowed and return the empty instance created first. A non-null
        /// result therefore does not prove the JSON was valid, and in that case Role and
        /// AccessRights are null.
        /// </summary>
        public static FilrShareAccess ConvertToFilrShareAccess(string json)
        {
            FilrShareAccess f_sAccess = new FilrShareAccess();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrShareAccess));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    f_sAccess = ser.ReadObject(ms) as FilrShareAccess;
                }
            }
            catch
            {
                ;
            }
            return f_sAccess;
        }
    }

    [DataContract]
    public class FilrWebExceptionData
    {
        [DataMember(Name = "code")]
        public string ExceptionCode { get; set; }

        [DataMember(Name = "message")]
        public string ExceptionMessage { get; set; }

        public FilrWebExceptionData()
        {
        }

        /// <summary>
        /// Also returns the empty instance on failure, so ExceptionCode and ExceptionMessage can be
        /// read without a null check but may both be null.
        /// </summary>
        public static FilrWebExceptionData ConvertToFileWebExceptionData(string json)
        {
            FilrWebExceptionData exceptionData = new FilrWebExceptionData();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrWebExceptionData));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    exceptionData = ser.ReadObject(ms) as FilrWebExceptionData;
                }
            }
            catch
            {
                ;
            }

            return exceptionData;
        }
    }

    [DataContract]
    public class FilrSharesList
    {
        [DataMember(Name = "items")]
        public List<FilrShare> ShareList { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        public FilrSharesList()
        {
        }

        /// <summary>
        /// A failure gives null. A successful parse without an "items" key gives a null ShareList.
        /// </summary>
        public static FilrSharesList ConvertToFilrSharesList(string json)
        {
            FilrSharesList shareList = new FilrSharesList();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrSharesList));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    shareList = ser.ReadObject(ms) as FilrSharesList;
                }
            }
            catch
            {
                shareList = null;
            }

            return shareList;
        }
    }

    [DataContract]
    public class FilrLinksList
    {
        /// <summary>
        /// JSON keys are matched with their exact case, so "HREFs" must appear in that form. Each
        /// member is read as a single string.
        /// </summary>
        [DataMember(Name = "tags")]
        public string tagLists { get; set; }

        [DataMember(Name = "HREFs")]
        public string HREFLists { get; set; }

        public FilrLinksList()
        {
        }
    }

    [DataContract]
    public class Permalinks
    {
        [DataMember(Name = "href")]
        public string Href { get; set; }

        [DataMember(Name = "rel")]
        public string Rel { get; set; }

        public Permalinks()
        {
        }
    }

    [DataContract]
    public class FilrShare
    {
        public FilrShare()
        {
        }

        /// <summary>
        /// A share as the service lists it. The dates arrive as private strings and are exposed
        /// through the DateTime properties below.
        /// </summary>
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "comment")]
        public string Comment { get; set; }

        [DataMember(Name = "sharer")]
        public Sharer Sharer { get; set; }

        [DataMember(Name = "recipient")]
        public Recipient Recipient { get; set; }

        [DataMember(Name = "role")]
        public string Role { get; set; }

        [DataMember(Name = "access")]
        public FilrShareAccess Access { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        /// <summary>
        /// Kept private so callers go through DateShared. The serializer still fills it from
        /// "sharing_date" because [DataMember] works on private members. With no public setter,
        /// DateShared is read-only.
        /// </summary>
        [DataMember(Name = "sharing_date")]
        private string sharingDateString { get; set; }

        public DateTime ExpirationDate
        {
            get
            {
                // A null or empty string makes Parse throw, and MinValue is returned. That string
                // is what a missing "expiration" key or a MinValue assignment leaves behind, so
                // MinValue means "no expiration" in both directions.
                try
                {
                    // A string ending in Z is read as UTC and handed back converted to local time.
                    // A value that is set and read again therefore comes back with local Kind.
                    return DateTime.Parse(expirationDateString);
                }
                catch { }

                return DateTime.MinValue;
            }
            set
            {
                try
                {
                    // MinValue is stored as an empty string. Any other value is first moved to
                    // UTC, where ToUniversalTime treats an Unspecified Kind as local, and then
                    // written to the second with a literal Z, so fractional seconds are dropped.
                    if (value == DateTime.MinValue)
                        this.expirationDateString = String.Empty;
                    else
                        this.expirationDateString = value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
                }
                catch
                {
                    this.expirationDateString = string.Empty;
                }
            }
        }

        public DateTime DateShared
        {
            get
            {
                try
                {
                    // Same rule as the expiration getter: a missing or unparsable "sharing_date"
                    // gives MinValue, and a Z-suffixed value comes back in local time.
                    return DateTime.Parse(sharingDateString);
                }
                catch { }

                return DateTime.MinValue;
            }
        }



        [DataMember(Name = "shared_entity")]
        public SharedEntity SharedEntity { get; set; }

        [DataMember(Name = "can_share")]
        public bool CanShare { get; set; }

        /// <summary>
        /// Stored beside the expiration string, but nothing in this class keeps the two consistent.
        /// </summary>
        [DataMember(Name = "days_to_expire")]
        public int DaysToExpire { get; set; }

        /// <summary>
        /// Backing store for ExpirationDate. It is private, yet the serializer reads and writes it
        /// under "expiration".
        /// </summary>
        [DataMember(Name = "expiration")]
        private string expirationDateString { get; set; }

        [DataMember(Name = "permalinks")]
        public List<Link> PermaLinks { get; set; }
    }

    [DataContract]
    public class FilrLinkSendingEmail
    {
        public FilrLinkSendingEmail()
        {
        }

        [DataMember(Name = "recipient")]
        public Recipient Recipient { get; set; }

        [DataMember(Name = "comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Sent as "days_to_expire" next to "expiration". Nothing here checks that the two agree.
        /// </summary>
        [DataMember(Name = "days_to_expire")]
        public int days_to_expire { get; set; }

        /// <summary>
        /// If ExpirationDate is never set, this stays null. EmitDefaultValue defaults to true, so
        /// the JSON then carries "expiration": null.
        /// </summary>
        [DataMember(Name = "expiration")]
        private string expirationDateString { get; set; }

        /// <summary>
        /// Same conversion as FilrShare.ExpirationDate: MinValue maps to an empty string, other
        /// values are written as whole-second UTC text ending in Z, and the getter turns empty or
        /// bad text back into MinValue.
        /// </summary>
        public DateTime ExpirationDate
        {
            get
            {
                try
                {
                    return DateTime.Parse(expirationDateString);
                }
                catch { }

                return DateTime.MinValue;
            }
            set
            {
                try
                {
                    if (value == DateTime.MinValue)
                        this.expirationDateString = String.Empty;
                    else
                        this.expirationDateString = value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
                }
                catch
                {
                    this.expirationDateString = string.Empty;
                }
            }
        }

        /// <summary>
        /// Output is UTF-8 JSON that includes the private expiration member. Any failure returns an
        /// empty string.
        /// </summary>
        public static string ConvertFromFilrSendingEmailToJson(FilrLinkSendingEmail EmailBody)
        {
            string json = string.Empty;

            try
            {
                // convert it back into a string to return
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FilrLinkSendingEmail));
                    ser.WriteObject(ms, EmailBody);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                ;
            }

            return json;
        }
    }


    /// <summary>
    /// Shared shape for the "recipient" object: FilrShare reads it, and FilrLinkSendingEmail writes
    /// it.
    /// </summary>
    [DataContract]
    public class Recipient
    {
        public Recipient()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }
    }

    /// <summary>
    /// Identifies the item a FilrShare points at by href, id and type strings.
    /// </summary>
    [DataContract]
    public class SharedEntity
    {
        public SharedEntity()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }

    [DataContract]
    public class Sharer
    {
        public Sharer()
        {
        }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }
    }

    [DataContract]
    public class SharedByMeFileList
    {
        public SharedByMeFileList()
        {
        }

        [DataMember(Name = "items")]
        public List<SharedByMeFile> FileShareList { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        /// <summary>
        /// On failure this returns the empty instance, whose FileShareList is null, so callers that
        /// loop over it must check for null.
        /// </summary>
        public static SharedByMeFileList ConvertToSharedByMeFileList(string json)
        {
            SharedByMeFileList sharedByMeFileList = new SharedByMeFileList();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(SharedByMeFileList));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    sharedByMeFileList = ser.ReadObject(ms) as SharedByMeFileList;
                }
            }
            catch
            {
                ;
            }
            return sharedByMeFileList;
        }
    }

    [DataContract]
    public class SharedByMeFile
    {
        public SharedByMeFile()
        {
        }

        #region Json properties
        [DataMember(Name = "id")]
        public string ID { get; set; }


        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }


        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }


        /// <summary>
        /// The size is kept as text rather than a number, so callers must parse it themselves.
        /// </summary>
        [DataMember(Name = "length")]
        public string Length { get; set; }


        [DataMember(Name = "md5")]
        public string MD5 { get; set; }


        [DataMember(Name = "note")]
        public string Note { get; set; }


        [DataMember(Name = "name")]
        public string Name { get; set; }


        [DataMember(Name = "href")]
        public string HREF { get; set; }


        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }


        [DataMember(Name = "doc_type")]
        public string DocType { get; set; }


        [DataMember(Name = "version_number")]
        public string VersionNumber { get; set; }


        [DataMember(Name = "major_version")]
        public string MajorVersion { get; set; }


        [DataMember(Name = "minor_version")]
        public string MinorVersion { get; set; }


        [DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder { get; set; }


        [DataMember(Name = "permalink")]
        public string Permalink { get; set; }


        [DataMember(Name = "permalinks")]
        public List<Link> Permalinks { get; set; }

        [DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }
        #endregion

        /// <summary>
        /// Returns the empty instance on failure, with every property null.
        /// </summary>
        public static SharedByMeFile ConvertToSharedByMeFiles(string json)
        {
            SharedByMeFile sharedByMeFileItem = new SharedByMeFile();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(SharedByMeFile));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    sharedByMeFileItem = ser.ReadObject(ms) as SharedByMeFile;
                }
            }
            catch
            {
                ;
            }

            return sharedByMeFileItem;
        }
    }

    [DataContract]
    public class SharedByMeFolderList
    {
        public SharedByMeFolderList()
        {
        }

        [DataMember(Name = "items")]
        public List<SharedByMeFolder> FolderShareList { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        /// <summary>
        /// Same failure rule as the file list: an empty instance whose FolderShareList is null.
        /// </summary>
        public static SharedByMeFolderList ConvertToSharedByMeFolderList(string json)
        {
            SharedByMeFolderList sharedByMeFolderList = new SharedByMeFolderList();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(SharedByMeFolderList));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    sharedByMeFolderList = ser.ReadObject(ms) as SharedByMeFolderList;
                }
            }
            catch
            {
                ;
            }
            return sharedByMeFolderList;
        }
    }

    [DataContract]
    public class SharedByMeFolder
    {
        public SharedByMeFolder()
        {
        }

        #region Json Properties
        [DataMember(Name = "id")]
        public string ID { get; set; }


        [DataMember(Name = "title")]
        public string Title { get; set; }


        [DataMember(Name = "definition")]
        public DefinitionInfo Definition { get; set; }


        [DataMember(Name = "family")]
        public string Family { get; set; }


        [DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }


        [DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }


        /// <summary>
        /// A missing "library" key leaves this false, because deserialization does not run the
        /// constructor and the bool keeps its default.
        /// </summary>
        [DataMember(Name = "library")]
        public bool IsLibrary { get; set; }


        [DataMember(Name = "path")]
        public string Path { get; set; }


        [DataMember(Name = "mirrored")]
        public bool IsMirrored { get; set; }

        [DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }


        [DataMember(Name = "href")]
        public string HREF { get; set; }


        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }


        [DataMember(Name = "doc_type")]
        public string DocType { get; set; }


        [DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder { get; set; }


        [DataMember(Name = "entity_type")]
        public string EntityType { get; set; }


        [DataMember(Name = "permalink")]
        public string Permalink { get; set; }


        [DataMember(Name = "permalinks")]
        public List<Link> Permalinks { get; set; }
        #endregion Json Properties

        /// <summary>
        /// Returns the empty instance on failure, never null.
        /// </summary>
        public static SharedByMeFolder ConvertToSharedByMeFolder(string json)
        {
            SharedByMeFolder sharedByMeFolder = new SharedByMeFolder();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(SharedByMeFolder));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    sharedByMeFolder = ser.ReadObject(ms) as SharedByMeFolder;
                }
            }
            catch
            {
                ;
            }

            return sharedByMeFolder;
        }
    }

    [DataContract]
    public class LibraryChildren
    {
        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        [DataMember(Name = "next")]
        public string Next { get; set; }

        [DataMember(Name = "items")]
        public List<FilrFolderEntry> ChildrenList { get; set; }

        /// <summary>
        /// A public field without [DataMember], so it is never read from or written to JSON. After
        /// parsing it holds default(DateTime), which equals MinValue, the same value the
        /// constructor sets.
        /// </summary>
        public DateTime lastModifiedTime;

        /// <summary>
        /// Not run when JSON is parsed, so a parsed LibraryChildren has a null ChildrenList if
        /// "items" is absent.
        /// </summary>
        public LibraryChildren()
        {
            ChildrenList = new List<FilrFolderEntry>();
            lastModifiedTime = DateTime.MinValue;
        }

        public static LibraryChildren ConvertToLibraryChildren(string json)
        {
            // Null and empty input return null before any parsing. Whitespace or bad JSON goes on
            // and is turned into null by the catch below.
            if (string.Empty == json ||
                json == null)
            {
                return null;
            }

            LibraryChildren libChildren = new LibraryChildren();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(LibraryChildren));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    libChildren = ser.ReadObject(ms) as LibraryChildren;
                }

                // When the JSON has no "items", ChildrenList is null here, Count throws, and the
                // method returns null.
                int c = libChildren.ChildrenList.Count;
                for (int i = 0; i < c; i++)
                {

                    // The entry goes through a ref argument and is then stored back, so the list
                    // stays correct if the formatting call replaces the reference.
                    FilrFolderEntry tTree = libChildren.ChildrenList[i];
                    // Format each child entry.
                    FilrFolderEntry.FormatFilrFolderEntry(ref tTree);

                    libChildren.ChildrenList[i] = tTree;
                }
            }
            catch
            {
                // One child that fails to format discards the whole listing, not just that entry.
                return null;
            }

            return libChildren;
        }

        /// <summary>
        /// lastModifiedTime is not part of the output, because only [DataMember] members are
        /// written. Failure returns an empty string.
        /// </summary>
        public static string ConvertFromLibraryChildren(LibraryChildren libraryChildren)
        {
            string json = string.Empty;

            try
            {
                // convert it back into a string to return
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(LibraryChildren));
                    ser.WriteObject(ms, libraryChildren);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                ;
            }

            return json;
        }
    }


    /// <summary>
    /// A recursive node: each node holds one item and a list of nodes of the same type, so a whole
    /// tree nests in one JSON document. DataContractJsonSerializer uses only the [DataMember]
    /// members, not [Serializable] field rules.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LibraryTree
    {
        public LibraryTree()
        {

        }

        [DataMember(Name = "item")]
        public FilrFolderEntry ItemDetails { get; set; }

        [DataMember(Name = "children")]
        public List<LibraryTree> ChildNodeList { get; set; }

        /// <summary>
        /// On failure the empty node is returned, with ItemDetails and ChildNodeList both null, not
        /// null itself.
        /// </summary>
        public static LibraryTree ConvertToLibraryTree(string json)
        {
            LibraryTree libTree = new LibraryTree();
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(LibraryTree));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    libTree = ser.ReadObject(ms) as LibraryTree;
                }
            }
            catch
            {
                ;
            }
            return libTree;
        }

        /// <summary>
        /// Serializes the whole subtree in one pass. Failure returns an empty string.
        /// </summary>
        public static string ConvertFromLibraryTree(LibraryTree libraryTree)
        {
            string json = string.Empty;

            try
            {
                // convert it back into a string to return
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(LibraryTree));
                    ser.WriteObject(ms, libraryTree);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                ;
            }

            return json;
        }
    }


    /// <summary>
    /// A structure for tracking each file being downloaded.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DownloadFile
    {
        /// <summary>
        /// Updated download progress
        /// </summary>
        [DataMember(Name = "bytesRead")]
        public ulong bytesRead { get; set; }


        /// <summary>
        /// Paired with bytesRead to track progress. Nothing in this class keeps bytesRead at or
        /// below totalBytes.
        /// </summary>
        [DataMember(Name = "totalBytes")]
        public ulong totalBytes { get; set; }


        [DataMember(Name = "srcPath")]
        public string srcPath { get; set; }

        [DataMember(Name = "url")]
        public string url { get; set; }


        /// <summary>
        /// Together with afterDownloadMD5 this holds two hash strings, but nothing in this class
        /// compares them.
        /// </summary>
        [DataMember(Name = "actualMD5")]
        public string actualMD5 { get; set; }

        [DataMember(Name = "afterDownloadMD5")]
        public string afterDownloadMD5 { get; set; }

        /// <summary>
        /// DataContractJsonSerializer writes DateTime values in its "\/Date(milliseconds)\/" form,
        /// so ConvertToDownloadFile expects that form back.
        /// </summary>
        [DataMember(Name = "startTime")]
        public DateTime startTime { get; set; }

        [DataMember(Name = "downloadState")]
        public DownloadStatus downloadState { get; set; }

        public DownloadFile()
        {
        }

        /// <summary>
        /// Output from here can be fed to ConvertToDownloadFile: the UTF-8 text becomes a .NET
        /// string, which that method re-encodes as UTF-16 for the reader. Failure returns an empty
        /// string.
        /// </summary>
        public static string ConvertFromDownloadFile(DownloadFile file)
        {
            string json = string.Empty;

            try
            {
                // convert it back into a string to return
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(DownloadFile));
                    ser.WriteObject(ms, file);
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                ;
            }

            return json;
        }

        /// <summary>
        /// Returns the empty DownloadFile on failure, with zero counters and null strings, never
        /// null.
        /// </summary>
        public static DownloadFile ConvertToDownloadFile(string json)
        {
            DownloadFile dFile = new DownloadFile();

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(DownloadFile));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    dFile = ser.ReadObject(ms) as DownloadFile;
                }
            }
            catch
            {
                ;
            }

            return dFile;
        }
    }

    /// <summary>
    /// A plain list type with no members of its own.
    /// </summary>
    public class FilrRecentActivitySubFolderList : List<FilrRecentActivitySubFolder>
    {
        public FilrRecentActivitySubFolderList()
        {

        }
    }

    /// <summary>
    /// Not a data contract: instances are built in code from a FilrBinder, not parsed from JSON.
    /// </summary>
    public class FilrRecentActivitySubFolder
    {
        public FilrRecentActivitySubFolder()
        {

        }

        public string BinderID { get; set; }

        public string FolderName { get; set; }

        public DateTime CreationDate { get; set; }

        public string UserID { get; set; }

        /// <summary>
        /// Values are copied in order, and the catch swallows any failure, so the result is never
        /// null. If binder.Creation is null, BinderID and FolderName are set, CreationDate stays
        /// MinValue and UserID stays null. A null binder leaves every property at its default.
        /// </summary>
        public static FilrRecentActivitySubFolder ConvertFromFilrBinderToFilrRecentActivitySubFolder(FilrBinder binder)
        {
            FilrRecentActivitySubFolder recentItemList = new FilrRecentActivitySubFolder();

            try
            {
                recentItemList.BinderID = binder.ID;
                recentItemList.FolderName = binder.Title;
                recentItemList.CreationDate = binder.Creation.Date;
                recentItemList.UserID = binder.Creation.Principal.ID;
            }
            catch
            {

            }

            return recentItemList;
        }
    }

    /// <summary>
    /// A plain list of FilrRecentActivityFile with no members of its own.
    /// </summary>
    public class FilrRecentActivityFileList : List<FilrRecentActivityFile>
    {
        public FilrRecentActivityFileList()
        {

        }
    }
}
