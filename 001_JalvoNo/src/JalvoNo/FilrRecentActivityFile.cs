/*
 * Copies the fields that a recent-activity listing needs out of a FilrFolderEntry into a flat
 * object: the title, the entry and parent IDs, the creation date, the creator ID and the total
 * reply count.
 */
using System;


namespace JalvoNo
{
    public class FilrRecentActivityFile
    {
        public FilrRecentActivityFile()
        {
        }

        public string FileName { get; set; }

        public string FolderEntryID { get; set; }

        public string ParentBinderID { get; set; }

        public DateTime CreationDate { get; set; }

        public string UserID { get; set; }

        public string TotalNumberOfComments { get; set; }

        public static FilrRecentActivityFile ConvertFromFolderEntryToFilrRecentActivityFile(FilrFolderEntry entry)
        {
            FilrRecentActivityFile activityFile = new FilrRecentActivityFile();
            // Any exception is swallowed, such as one from a null entry, ParentBinder, Creation or
            // Principal. Fields assigned before the failing line keep their values and the rest
            // stay null or DateTime.MinValue, so the caller still gets a non-null object.
            try
            {
                activityFile.FileName = entry.Title;
                activityFile.FolderEntryID = entry.ID;
                activityFile.ParentBinderID = entry.ParentBinder.ID;
                activityFile.CreationDate = entry.Creation.Date;
                activityFile.UserID = entry.Creation.Principal.ID;
                activityFile.TotalNumberOfComments = entry.TotalReplyCount;
            }
            catch
            {
            }

            return activityFile;
        }
    }
}
