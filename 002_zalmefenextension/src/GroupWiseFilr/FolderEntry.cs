/*
 * Wraps one folder entry from the REST service and sends changes to it through the shared Teaming
 * client. Attachment uploads go to the entry's attachment link, and description updates go to the
 * entry's own HREF. Each method reports success as a non-null response.
 */
using System;

using JalvoNo;

namespace GroupWiseFilr {
    public class FolderEntry : IFolderEntry {
        protected FilrFolderEntry m_fe;
        protected Teaming m_Teaming;
        protected long _Id;

        public FolderEntry(Teaming Teaming, FilrFolderEntry fe) {
            m_Teaming = Teaming;
            m_fe = fe;
            // The entry ID is parsed once here; a non-numeric ID throws from the constructor.
            _Id = long.Parse(fe.ID);
        }

        public long Id { get { return _Id; } }

        // Upload a file as an attachment to this file entry,
        //
        public bool UploadAttachmentToFileEntry(string displayname, string file) {
            string RetVal = null;

            if (m_fe != null) {
                // Find the attachment entries link
                Link FolderEntryRestLocationLink = m_fe.Links.Find(x => x.Tag == FilrStrings.AttachmentEntriesString);
                if (FolderEntryRestLocationLink != null) {
                    string URL = FolderEntryRestLocationLink.HREF;
                    URL += "?file_name=";
                    // The URL-encoded display name becomes the attachment's name on the server,
                    // while file is the local path handed to POST_file.
                    URL += System.Web.HttpUtility.UrlEncode(displayname);

                    try {
                        RetVal = m_Teaming.restClient.POST_file(URL, file);
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
            }

            // False when there is no entry, no attachment entries link, or the POST returned null.
            return RetVal != null;
        }

        public bool UpdateDescription(string description) {
            string RetVal = null;

            // The description is always sent in html format, with its text JavaScript-escaped so
            // it stays inside its JSON string.
            string JSONTemplate = "{{\"description\": {{\"format_str\": \"{0}\", \"text\" : \"{1}\"}}}}";
            JSONTemplate = string.Format(JSONTemplate, "html", System.Web.HttpUtility.JavaScriptStringEncode(description));

            // Get the URL to the folder entry.
            string URL = m_fe.HREF;
            if (URL != null) {
                try {
                    RetVal = m_Teaming.restClient.PUT(URL, JSONTemplate);
                }
                catch (Exception e) {
                    throw e;
                }

            }
            // True only when the entry has an HREF and the PUT returned a non-null response.
            return RetVal != null;
        }
    }
}
