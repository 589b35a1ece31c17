/*
 * Reads and writes a short binder description as JSON. ConvertToFilrBinderBrief deserializes the
 * contract members and then calls Format, which scans the Links list and copies the hrefs of three
 * tagged links into the plain URL fields. Those three fields carry no DataMember, so
 * ConvertFromFilrBinderBrief writes only id, title, links, href and doc_type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    public class FilrBinderBrief
    {
        public FilrBinderBrief() { }

        [DataMember(Name = "id")]
        public Int32 ID { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "links")]
        public List<Link> Links { get; set; }

        [DataMember(Name = "href")]
        public string HREF { get; set; }

        [DataMember(Name = "doc_type")]
        public string DocType { get; set; }

        /// <summary>
        /// Filled only by Format, from the link whose Tag equals FilrStrings.JSONDownloadURLKey. It
        /// stays null when no link carries that tag.
        /// </summary>
        public string FileDownloadURL;

        public string FilrSharesURL;

        public string LibraryTreeURL;

        public static FilrBinderBrief ConvertToFilrBinderBrief(string json)
        {
            FilrBinderBrief brief = new FilrBinderBrief();
            try
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer dc = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrBinderBrief));

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(json)))
                {
                    brief = dc.ReadObject(stream) as FilrBinderBrief;
                    Format(ref brief);
                }
            }
            catch { brief = null; }
            return brief;
        }

        public static string ConvertFromFilrBinderBrief(FilrBinderBrief binder)
        {
            string json = string.Empty;
            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(FilrBinderBrief));
                    ser.WriteObject(stream, binder);

                    // WriteObject emits UTF-8, so the bytes are decoded as UTF-8. If anything
                    // throws, the empty string assigned above is returned.
                    json = System.Text.Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            catch { }

            return json;
        }

        private static bool Format(ref FilrBinderBrief rsp)
        {
            bool isOK = false;
            try
            {
                if (rsp == null)
                {
                    return isOK;
                }

                // A null Links list throws here and is caught below, so Format returns false, yet
                // the caller still gets the parsed brief with null URLs. If several links share a
                // tag, the last one wins.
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

                isOK = true;
            }
            catch (Exception)
            {
                isOK = false;
            }
            return isOK;
        }
    }
}
