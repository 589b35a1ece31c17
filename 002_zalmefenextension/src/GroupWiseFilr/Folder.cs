/*
 * Wraps a folder node from the REST service and turns folder operations into REST calls. Each
 * operation looks up a link by its tag in m_Binder.Links and sends a request to that link's HREF
 * through m_Teaming.restClient. Listing returns child files as TreeFileEntry objects, and
 * AddFolderEntry posts a JSON entry. The uploads are layered: AddFileEntry and AddFileEntry2 both
 * call AddFileEntry3, which posts the raw file bytes, and they reshape its result into a number or
 * an AttachedFile. Without a binder the URL properties give empty strings, and listing and uploads
 * give empty or null results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization.Json;
using JalvoNo;

using System.IO;

namespace GroupWiseFilr {
    public class Folder : TreeEntry, IFolder {
        public Folder(Teaming service, FilrBinder node) : base(service, node) {
        }

        // If this entry is a folder, return its rssUrl.
        public string RssUrl {
            get {
                // Gives an empty string, not null, when no binder is attached; otherwise the
                // binder's rssUrl is returned as it is.
                if (m_Binder != null) {
                    return m_Binder.rssUrl;
                }

                return "";
            }
        }

        // If this entry is a folder, return its iCal URL.
        public string ICalUrl {
            get {
                if (m_Binder != null) {
                    return m_Binder.icalUrl;
                }
                return "";
            }
        }

        // If the entry is a folder, return a list of folder entries.
        // If the entry is not a folder return an empty list.
        public IEnumerable GetFolderEntries() {
            // Stays empty when there is no binder, no child library files link, or the REST call
            // returns null, so callers always receive a non-null enumerable.
            ArrayList RetVal = new ArrayList();

            if (m_Binder != null) {
                // Find the child library files link
                Link FolderEntriesLink = m_Binder.Links.Find(x => x.Tag == FilrStrings.ChildLibraryFilesString);
                if (FolderEntriesLink != null) {
                    FilrChildLibraryFiles FCLF = m_Teaming.restClient.GetChildLibraryFiles(FolderEntriesLink.HREF);
                    if (FCLF != null) {
                        foreach (var item in FCLF.Items) {
                            RetVal.Add(new TreeFileEntry(m_Teaming, item));
                        }
                    }
                }
            }

            return RetVal;
        }

        public FolderEntry AddFolderEntry(string stitle, string Description, bool IsHTML) {
            FolderEntry RetVal = null;

            // Braces are doubled because the template goes through string.Format; with title Notes
            // and a plain text description Hi it becomes {"title": "Notes", "description":
            // {"format_str": "text", "text" : "Hi"}}.
            string JSONTemplate = "{{\"title\": \"{0}\", \"description\": {{\"format_str\": \"{1}\", \"text\" : \"{2}\"}}}}";
            // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
            // title and description cannot end their JSON strings early; format_str is html or
            // text depending on IsHTML.
            JSONTemplate = string.Format(JSONTemplate, System.Web.HttpUtility.JavaScriptStringEncode(stitle), IsHTML ? "html" : "text", System.Web.HttpUtility.JavaScriptStringEncode(Description));

            // Entries are posted to the link tagged as folder entries, not the child files link
            // used for listing; if that link is missing, no request is sent and null is returned.
            Link FolderEntriesLink = m_Binder.Links.Find(x => x.Tag == FilrStrings.FolderEntriesString);
            if (FolderEntriesLink != null) {
                try {
                    // The POST response is converted to a FilrFolderEntry; a null conversion
                    // leaves the result null, and any exception from the request reaches the
                    // caller.
                    FilrFolderEntry fe = FilrFolderEntry.ConvertToFilrFolderEntry(m_Teaming.restClient.POST(FolderEntriesLink.HREF, JSONTemplate));
                    if (fe != null) {
                        RetVal = new FolderEntry(m_Teaming, fe);
                    }
                }
                catch (Exception e) {
                    throw e;
                }
            }

            return RetVal;
        }

        public FilrFolderEntry AddFileEntry3(string path, string name) {
            if (this.m_Binder != null) {
                Link FolderEntriesLink = m_Binder.Links.Find(x => x.Tag == FilrStrings.ChildLibraryFilesString);
                if (FolderEntriesLink != null) {
                    string URL = FolderEntriesLink.HREF;
                    // The upload name travels as a URL-encoded query parameter, e.g. a b&c.txt
                    // becomes ?file_name=a+b%26c.txt.
                    URL += "?file_name=";
                    URL += System.Web.HttpUtility.UrlEncode(name);

                    // Read the bytes from the file        
                    byte[] bytesContents = File.ReadAllBytes(path);
                    if (bytesContents != null) {
                        return FilrFolderEntry.ConvertToFilrFolderEntry(m_Teaming.restClient.POST(URL, bytesContents));
                    }
                }
            }
            // Null here means there was no binder or no child library files link, so nothing was
            // sent.
            return null;
        } //End of method public FilrFolderEntry AddFileEntry3(string path, string name)

        /// <summary>
        /// Returns the new entry's ID as a long, or 0 when AddFileEntry3 returns null; long.Parse
        /// throws if the ID is not numeric.
        /// </summary>
        public long AddFileEntry(string path, string name) {
            long RetVal = 0;

            FilrFolderEntry EntryToReturn = AddFileEntry3(path, name);
            if (EntryToReturn != null) {
                RetVal = long.Parse(EntryToReturn.ID);
            }

            return RetVal;
        }

        public IAttachedFile AddFileEntry2(string path, string name, bool thumbnail)
        {
            AttachedFile RetVal = null;
            // A null or empty name falls back to the file name part of path, e.g.
            // C:\temp\report.pdf gives report.pdf.
            if (name == null || name.Length < 1)
                name = System.IO.Path.GetFileName(path);
            string ext = null;
            string core = null;
            int baseNum = 0;

            // Renaming and uploading both happen only when a binder exists; otherwise the method
            // returns null without sending anything.
            bool makeUnique = (this.m_Binder != null);
            if (makeUnique)
            {
                Link FolderEntriesLink = m_Binder.Links.Find(x => x.Tag == FilrStrings.ChildLibraryFilesString);
                // The folder's file list is fetched once, and every candidate name is checked
                // against this single snapshot.
                FilrChildLibraryFiles items = m_Teaming.restClient.GetChildLibraryFiles(FolderEntriesLink.HREF);
                // Names are compared with ==, so the match is exact and case-sensitive.
                FilrChildLibraryFileItem existing = items.Items.Find(x => x.FileName == name);
                if (existing != null)
                {
                    core = System.IO.Path.GetFileNameWithoutExtension(name);
                    ext = System.IO.Path.GetExtension(name);
                    // Tries core_1ext, core_2ext and so on until a name is free: if report.pdf and
                    // report_1.pdf exist, the loop stops at baseNum 2 and the file is uploaded as
                    // report_2.pdf.
                    while (existing != null)
                    {
                        ++baseNum;
                        string newName = core + "_" + baseNum.ToString() + ext;
                        existing = items.Items.Find(x => x.FileName == newName);
                        if (existing == null){
                            name = newName;
                        }

                    }
                }

                FilrFolderEntry fe = AddFileEntry3(path, name);
                if (fe != null)
                {
                    // Both timestamps get the final, possibly renamed, upload name. _Id comes from
                    // the owning entity's ID, while the entry's own ID goes into _FileId.
                    RetVal = new AttachedFile {
                        _FileId = fe.ID,
                        _FileName = fe.FileName,
                        _Modified = new Timestamp(fe.Modification.Date, name, ""),
                        _Created = new Timestamp(fe.Creation.Date, name, ""),
                        _Id = long.Parse(fe.OwningEntity.Id),
                    };

                    // The thumbnail needs an extra download. It is fetched only when requested and
                    // when the returned entry has a thumbnail link.
                    if (thumbnail)
                    {
                        Link Thumbnail = fe.Links.Find(x => x.Tag == FilrStrings.ThumbnailString);
                        if (Thumbnail != null)
                            RetVal._Thumbnail = m_Teaming.restClient.GET_Download(Thumbnail.HREF);
                    }
                }
            }
            return RetVal;
        } // End of method public IAttachedFile AddFileEntry2(string path, string name, bool thumbnail)
    } // End of class Folder : TreeEntry, IFolder
}
