/*
 * Reads library usage figures for a list of titled items from JSON. FilrInfoDetails holds the
 * items, and each pairs a title with a LibraryInfo giving disk space, file and folder counts, a
 * mirrored flag and a modification time. ConvertToFilrInfoDetails returns null for empty input or
 * for any deserialization failure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace JalvoNo
{
    [DataContract]
    public class LibraryInfo
    {

        /// <summary>
        /// The counts are unsigned 64-bit, so a negative JSON number fails deserialization of the
        /// whole response.
        /// </summary>
        [DataMember(Name = "disk_space")]
        public ulong DiskSpaceSize { get; set; }

        [DataMember(Name = "file_count")]
        public ulong FileCount { get; set; }

        [DataMember(Name = "folder_count")]
        public ulong FolderCount { get; set; }

        [DataMember(Name = "mirrored")]
        public bool Mirrored { get; set; }


        /// <summary>
        /// Stored as the raw mod_date string, as FilrLinks stores its expiration. Null or empty
        /// reads as MinValue, and setting a time writes it in UTC with a trailing Z.
        /// </summary>
        [DataMember(Name = "mod_date")]     private string modificationTimeString { get; set; }     public DateTime ModificationTime
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(modificationTimeString))
                        return DateTime.MinValue;
                    return DateTime.Parse(modificationTimeString);
                }
                catch
                {
                    Debug.Assert(false);
                }

                return DateTime.MinValue;
            }

            set
            {
                try
                {
                    // Did they clear this value?
                    if( DateTime.MinValue == value )
                    {
                        modificationTimeString = string.Empty;
                        return;
                    }


                    // Need to format the date correctly.  Filr won't understand it otherwise.
                    modificationTimeString = value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
                }
                catch
                {
                    Debug.Assert(false);
                    modificationTimeString = string.Empty;
                }
            }
        }



    }

    [DataContract]
    public class LibraryItems
    {
        [DataMember(Name = "library_info")]
        public LibraryInfo libraryInfoItems { get; set; }

        [DataMember(Name = "title")]        
        public string title { get; set; }

    }

    [DataContract]
    public class FilrInfoDetails
    {
        [DataMember(Name = "items")]
        public List<LibraryItems> GetFileInfoItems { get; set; }

        /// <summary>
        /// Deserialization does not run this constructor, so a response without an items key still
        /// gives a null list.
        /// </summary>
        public FilrInfoDetails()
        {
            GetFileInfoItems = new List<LibraryItems>();
        }

        public static FilrInfoDetails ConvertToFilrInfoDetails(string json)
        {
            // Null or empty input returns null before any parsing.
            if (string.Empty == json || json == null) return null;
            // Overwritten by the deserialized object; on failure the method returns null instead.
            FilrInfoDetails jalvoNoraryDetails = new FilrInfoDetails();

            try
            {
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(FilrInfoDetails));
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
                {
                    jalvoNoraryDetails = deserializer.ReadObject(ms) as FilrInfoDetails;
                }
            }
            catch (System.Exception)
            {
                return null;
            }

            return jalvoNoraryDetails;
        }
    }

}
