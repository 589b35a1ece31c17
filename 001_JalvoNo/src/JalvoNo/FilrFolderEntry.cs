/*
 * Represents one entry of a folder listing, reads it from JSON and then derives convenience values
 * the JSON does not carry directly. ConvertToFilrFolderEntry deserializes and immediately runs
 * FormatFilrFolderEntry, which picks a display file name, defaults length, replaces an owner that
 * has no Id and copies three link addresses into plain fields. Those plain fields have no
 * DataMember, so they exist only in memory and are not written if the entry is serialized. Clone
 * gives a second entry that shares its lists and nested objects with the first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
namespace JalvoNo
{
    [System.Runtime.Serialization.DataContract]
    public class FilrFolderEntry
    {
        /// <summary>
        /// Gives hand-built entries non-null strings, objects and lists. Entries produced by
        /// DataContractJsonSerializer skip this constructor, so their missing members stay null,
        /// which is why FormatFilrFolderEntry sets length and OwningEntity itself.
        /// </summary>
        public FilrFolderEntry()
        {
            ID = string.Empty;
            HREF = string.Empty;
            DocType = string.Empty;
            EntityType = string.Empty;
            Family = string.Empty;
            Permalink = string.Empty;
            Title = string.Empty;
            length = string.Empty;
            Name = string.Empty;
            FileDownloadURL = string.Empty;
            FilrSharesURL = string.Empty;
            LibraryTreeURL = string.Empty;
            FileName = string.Empty;
            Creation = new CreationInfo();
            Definition = new DefinitionInfo();
            Modification = new ModificationInfo();
            ParentBinder = new ParentBinder();
            ShareList = new List<FilrShare>();
            Links = new List<Link>();
            FileNames = new FileNames();
            OwningEntity = new FilrFileOwningEntity();
            MD5 = string.Empty;
            description = new Description();
            CustomFields = new List<CustomField>();
        }
        /// <summary>
        /// Shallow copy: sharing strings is harmless because they are immutable, but Links,
        /// ShareList, CustomFields and the nested info objects are the same instances, so adding a
        /// link to the clone also adds it to the original.
        /// </summary>
        public FilrFolderEntry Clone()
        {
            FilrFolderEntry newEntry = new FilrFolderEntry();

            newEntry.ID = this.ID;
            newEntry.Links = this.Links;
            newEntry.HREF = this.HREF;
            newEntry.DocType = this.DocType;
            newEntry.Creation = this.Creation;
            newEntry.Definition = this.Definition;
            newEntry.EntityType = this.EntityType;
            newEntry.Family = this.Family;
            newEntry.Modification = this.Modification;
            newEntry.ParentBinder = this.ParentBinder;
            newEntry.Permalink = this.Permalink;
            newEntry.Title = this.Title;
            newEntry.DocLevel = this.DocLevel;
            newEntry.DocNumber = this.DocNumber;
            newEntry.FileNames = this.FileNames;
            newEntry.TotalReplyCount = this.TotalReplyCount;
            newEntry.ShareList = this.ShareList;
            newEntry.length = this.length;
            newEntry.Name = this.Name;
            newEntry.OwningEntity = this.OwningEntity;
            newEntry.MD5 = this.MD5;
            newEntry.FileDownloadURL = this.FileDownloadURL;
            newEntry.FilrSharesURL = this.FilrSharesURL;
            newEntry.LibraryTreeURL = this.LibraryTreeURL;
            newEntry.FileName = this.FileName;
            newEntry.fileAttributes = this.fileAttributes;
            newEntry.description = this.description;
            newEntry.CustomFields = this.CustomFields;
            
            return newEntry;
        }
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "links")]
        public List<Link> Links { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "href")]
        public string HREF { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "doc_type")]
        public string DocType { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "creation")]
        public CreationInfo Creation { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "definition")]
        public DefinitionInfo Definition { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "entity_type")]
        public string EntityType { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "family")]
        public string Family { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "modification")]
        public ModificationInfo Modification { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "parent_binder")]
        public ParentBinder ParentBinder { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "permalink")]
        public string Permalink { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "title")]
        public string Title { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "doc_level")]
        public string DocLevel { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "doc_number")]
        public string DocNumber { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "file_names")]
        public FileNames FileNames { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "total_reply_count")]
        public string TotalReplyCount { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "shares")]
        public List<FilrShare> ShareList { get; set; }
        /// <summary>
        /// length and Name are public fields rather than properties; DataMember still maps them,
        /// and FormatFilrFolderEntry checks Name first when choosing FileName.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "length")]
        public string length;
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string Name;
        [System.Runtime.Serialization.DataMember(Name = "owning_entity")]
        public FilrFileOwningEntity OwningEntity { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "md5")]
        public string MD5 { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "image")]
        public string Image { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "icalurl")]
        public string IcalUrl { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "rssurl")]
        public string RssUrl { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "description")]
        public Description description { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "custom_fields")]
        public List<CustomField> CustomFields { get; set; }

        /// <summary>
        /// These fields carry no DataMember, so the serializer neither reads nor writes them;
        /// FormatFilrFolderEntry fills the three URLs and FileName after parsing, and Clone copies
        /// them.
        /// </summary>
        public string FileDownloadURL;
        public string FilrSharesURL;
        public string LibraryTreeURL;
        public string FileName;
        public long fileAttributes;
        /// <summary>
        /// Returns null only if ReadObject throws. A failure inside FormatFilrFolderEntry is caught
        /// there, so an entry can come back parsed but only partly formatted.
        /// </summary>
        public static FilrFolderEntry ConvertToFilrFolderEntry(string json)
        {
            FilrFolderEntry ffel = new FilrFolderEntry();

            try
            {
                DataContractJsonSerializer proJsonSerializer = new DataContractJsonSerializer(typeof(FilrFolderEntry));

                byte[] jsonbuffer = Encoding.Unicode.GetBytes(json);

                using (MemoryStream ms = new MemoryStream(jsonbuffer))
                {
                    ffel = proJsonSerializer.ReadObject(ms) as FilrFolderEntry;
                    // Formatting runs before the entry is returned, so callers of this converter
                    // find FileName and the link URLs already filled wherever the JSON supplies
                    // them.
                    FormatFilrFolderEntry(ref ffel);
                }
            }
            catch
            {
                ffel = null;
            }
            return ffel;
        }

        /// <summary>
        /// Fills derived fields in place and returns true only when every step ran. Any exception,
        /// such as a null Links list when the JSON has no links key, stops the remaining steps and
        /// yields false, and the changes already made stay.
        /// </summary>
        public static bool FormatFilrFolderEntry(ref FilrFolderEntry rsp)
        {
            bool ret = false;

            try
            {
                // Name wins over Title. With name "a.txt" and title "A", FileName becomes "a.txt";
                // with an empty name and title "A", it becomes "A". With both empty, FileName
                // keeps its prior value, which is null for a deserialized entry.
                if (!string.IsNullOrEmpty(rsp.Name))
                {
                    rsp.FileName = rsp.Name;
                }
                else if (!string.IsNullOrEmpty(rsp.Title))
                {
                    rsp.FileName = rsp.Title;
                }
                // A missing or empty length becomes the string "0", so a formatted entry always
                // has a non-empty length.
                if (string.IsNullOrEmpty(rsp.length))
                {
                    rsp.length = "0";
                }
                // An owner without an Id is replaced by a fresh FilrFileOwningEntity, which
                // discards any other values it held, so OwningEntity is non-null after this point.
                if (rsp.OwningEntity == null || string.IsNullOrEmpty(rsp.OwningEntity.Id))
                {
                    rsp.OwningEntity = new FilrFileOwningEntity();
                }
                // Each link is matched by Tag against three keys from FilrStrings. If two links
                // share a tag, the later one wins because each match overwrites the field; links
                // with other tags are skipped.
                foreach (Link link in rsp.Links)
                {
                    if (link.Tag == FilrStrings.JSONDownloadURLKey)
                    {
                        rsp.FileDownloadURL = link.HREF;
                    }
                    else if (link.Tag == FilrStrings.JSONSharesKey)
                    {
                        rsp.FilrSharesURL = link.HREF;
                    }
                    else if (link.Tag == FilrStrings.JSONLibraryTreeKey)
                    {
                        rsp.LibraryTreeURL = link.HREF;
                    }
                }
                ret = true;
            }
            catch
            {
            }

            return ret;
        }
    }
}
