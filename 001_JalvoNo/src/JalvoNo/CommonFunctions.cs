/*
 * Holds the shared constants the client reads: protocol and JSON tokens, registry key and value
 * names, overlay and status words, command tokens, and the text of every SQL statement it runs
 * against its SQLite cache. The SQL entries with numbered placeholders are composite-format
 * strings, filled in before execution. They work on the tables built by the Create...Query
 * statements: download_progress, file_metadata, user_profile, ShareMetaData, CommentsMetaData and
 * AvatarsMetaData. In file_metadata, the flag columns local_delete, server_delete and local_item
 * get their meaning only from how the insert, update, select and delete statements set and test
 * them together. The file also holds a directory test and an exception that carries a code string.
 */
using System.IO;
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace JalvoNo
{
    /// <summary>
    /// Container for static helpers; the only member is the directory test below.
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// Reads the path's attributes with File.GetAttributes and masks out the Directory bit, so
        /// other flags do not matter: Directory|Hidden|ReadOnly gives true, Archive alone gives
        /// false. Any exception, such as a missing path, a null or empty argument, invalid
        /// characters or denied access, also yields false.
        /// </summary>
        public static bool isDirectory(string mPath)
        {
            try
            {
                if ((File.GetAttributes(mPath) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, so false does not tell a plain file from a path that
                // does not exist or cannot be read; callers needing that distinction must check
                // existence separately.
                return false;
            }
        }
    }


    /// <summary>
    /// Shared lookup table of tokens and SQL text. Only the first four members are const, and const
    /// values are copied into calling assemblies at compile time. The rest are public static fields
    /// without readonly, so any code can reassign them at run time and every later reader sees the
    /// new value.
    /// </summary>
    public class FilrStrings
    {
        //File/folder delete event type
        public const string deleteEventTypeFile = "file_deleted";
        /// <summary>
        /// Delete event names end in _deleted; the file and folder variants must be compared
        /// separately because they differ only in the first word.
        /// </summary>
        public const string deleteEventTypeFolder = "folder_deleted";

        /// <summary>
        /// Rename events are identified by the *_moved words, while SyncPendingChangesRenameAction
        /// below uses "renamed" for pending changes, so the two sets must not be mixed.
        /// </summary>
        public const string renameEventTypeFile = "file_moved";
        public const string renameEventTypeFolder = "folder_moved";

        /// <summary>
        /// The lower-case underscore tokens here and the Str* display names below are separate
        /// sets. For example, MyFilesString is "my_files" while StrMyFiles is "My Files", so
        /// compare against the set that matches the source of the text.
        /// </summary>
        public static string RepliesString              = "replies";
        /// <summary>
        /// MIME type strings, for a JSON body and a form-encoded body respectively.
        /// </summary>
        public static string ApplicationJsonString      = "application/json";
        public static string ApplicationUrlEncodedString= "application/x-www-form-urlencoded";
        public static string ContentString              = "content";
        public static string ScaledImageString          = "scaled_image";
        public static string ThumbnailString            = "thumbnail";
        public static string MyFilesString              = "my_files";
        public static string SharedByMeString           = "shared_by_me";
        public static string SharedWithMeString         = "shared_with_me";
        public static string NetFoldersString           = "net_folders";
        public static string PublicString               = "public_shares";
        public static string PublicFolders              = "public_folders";
        public static string StrNetFolders              = "Net Folders";
        public static string StrMyFiles                 = "My Files";
        public static string StrSharedWithMe            = "Shared with Me";
        public static string StrPublic                  = "Public";
        public static string HomeFolder                 = "home_folder";
        public static string strNovellFilr              =  "Novell Filr";

        public static string StrUnknown                 =  "Unknown";

        public static string ChildLibraryFolderString   =  "child_library_folders";

        public static string ChildLibraryFilesString    =  "child_library_files";

        public static string RecentActivityString       = "recent_activity";

        /// <summary>
        /// Begins and ends with a backslash, so it slots between a base folder path and a file name
        /// without extra separators.
        /// </summary>
        public static string NovellFilrDirectory         = "\\Novell\\Filr\\";

        public static string LocalAppDataEnvString       = "LocalAppData";

        /// <summary>
        /// Kept as a braced GUID string; comparisons must use this exact form, braces and
        /// upper-case hex included.
        /// </summary>
        public static string recycleBinGUID         =  "{645FF040-5081-101B-9F08-00AA002F954E}";

        /// <summary>
        /// SyncPendingChangesErrorState holds the same text as OverlayStateErrorState, "ERROR", so
        /// a value compared against one also matches the other.
        /// </summary>
        public static string SyncPendingChangesRenameAction = "renamed";
        public static string SyncPendingChangesDeleteAction = "deleted";
        public static string SyncPendingChangesErrorState = "ERROR";

        public static string desktopINIFileName = "desktop.ini";

        /// <summary>
        /// Includes the leading dot, so it appends straight onto a full name: "report.docx" becomes
        /// "report.docx.part".
        /// </summary>
        public static string partFileExtension = ".part";

        /// <summary>
        /// Holds the word download, a space, then DownLoadProgressDialog inside escaped double
        /// quotes, so a command-line parser sees two arguments.
        /// </summary>
        public static string downloadProgressDialogCommandLine = "download \"DownLoadProgressDialog\"";

        public static string ttfFileExtension = ".ttf";

        /// <summary>
        /// JSON collection keys; FolderEntriesString is "child_entries", not a folder-only name.
        /// </summary>
        public static string FolderEntriesString        = "child_entries";

        public static string AttachmentEntriesString    = "attachments";

        /// <summary>
        /// Full key names that start with the hive name and end with a backslash; the value names
        /// on the following lines are read under this current-user key.
        /// </summary>
        public static string FilrRegistryCurrentUserSubKey = "HKEY_CURRENT_USER\\Software\\Novell\\Filr\\";
        public static string FilrRegistryMergedViewPathValue = "Merged View Directory";
        public static string FilrRegistryFilrFolderValue = "Storage Directory";
        public static string FilrRegistryMyFilesDirectoryValue = "My Files Directory";
        public static string FilrRegistryNetFoldersDirectoryValue = "Net Folders Directory";
        public static string FilrRegistrySharedWithMeDirectoryValue = "Shared With Me Directory";
        public static string FilrRegistryPublicDirectoryValue ="Public Directory";
        public static string FilrUseExternalBrowserValue = "Use External Browser";

        /// <summary>
        /// Machine-wide key; InstallDir and Version are the value names read under it.
        /// </summary>
        public static string FilrRegistryProductInstallSubKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Novell\\Filr\\";
        public static string FilrRegistryProductInstallValue = "InstallDir";
        public static string FilrRegistryVersionValue = "Version";

        /// <summary>
        /// Bare executable file names with no directory part, so a folder path has to be joined in
        /// front before launching.
        /// </summary>
        public static string FilrShellExtFormsExe = "FilrShellExtForms.exe";
        public static string FilrShellExtClientUI = "FilrClient.exe";


        /// <summary>
        /// Command tokens. Every one ends in "cmd", and ShareCommand and SharedByMeCommand both
        /// start with "share", so only whole-string comparison tells them apart.
        /// </summary>
        public static string ShareCommand               = "sharecmd";
        public static string SharedByMeCommand          = "sharebmcmd";
        public static string CommentCommand             = "commentcmd";
        public static string GetFilrLinkCommand         = "getfilrlinkcmd";
        public static string WhatsNewCommand            = "whatsnewcmd";
        public static string ViewDetailsCommand         = "viewdetailscmd";
        public static string SubscribeCommand           = "subscribecmd";
        public static string SyncCommand                = "synccmd";
        public static string RefreshCommand             = "refreshcmd";
        public static string NavigateToURLCommand       = "urlcmd";
        public static string ConflictCommand            = "conflictcmd";

        public static string NeverString                = "Never";
        public static string OnString                   = "On";
        public static string AfterString                = "After";

        /// <summary>
        /// Icon file names only, without a folder; they pair with the overlay state words below.
        /// </summary>
        public static string InSyncOverlayIconString        = "InSyncOverlay.ico";
        public static string OutOfSyncOverlayIconString     = "OutOfSyncOverlay.ico";
        public static string NewFileOverlayIconString       = "NewFileOverlay.ico";
        public static string ConflictIconString             = "ConflictOverlay.ico";
        public static string RemoteFileIconString           = "RemoteFileOverlay.ico";
        public static string DownloadedFileIconString       =  "DownloadedFileOverlay.ico";

        /// <summary>
        /// Overlay states are upper-case words with underscores, unlike the lower-case conflict
        /// result codes that follow.
        /// </summary>
        public static string OverlayStateInSync             = "IN_SYNC";
        public static string OverlayStateNew                = "NEW";
        public static string OverlayStateOutOfSync          = "OUT_OF_SYNC";
        public static string OverlayStateErrorState         = "ERROR";
        public static string OverlayStateConflict           = "CONFLICT";
        public static string OverlayStateUnknown            = "UNKNOWN";

        /// <summary>
        /// Lower-case result codes for conflict handling; "success" is the only one that is not a
        /// failure reason.
        /// </summary>
        public static string ConflictMissingDataString      = "missing_data";
        public static string ConflictNotFoundString         =  "not_found";
        public static string ConflictNotInConflictString    = "not_in_conflict";
        public static string ConflictUnknownString          =   "unknown";
        public static string ConflictSuccessString          = "success";

        /// <summary>
        /// Upper-case server status codes, kept apart from the overlay states even though they
        /// share the same style.
        /// </summary>
        public static string ServerDownString               = "SERVER_DOWN";
        public static string ServerSSLCertErrorString       = "SSL_CERT_ERROR";
        public static string ServerUnauthorizedString       = "UNAUTHORIZED";
        public static string ServerTooOldString             = "SERVER_TOO_OLD";
        public static string ServerAccessDisabledString     = "ACCESS_DISABLED";

        public static string DownloadCacheIndexString           = "Download_List";

        /// <summary>
        /// {0} takes the database file path, for example a folder path joined with
        /// SQLMetaDataCacheFileName; Version=3 is a fixed part of the connection string.
        /// </summary>
        public static string SQLiteDBConnectionStringFormat         = "Data Source={0};Version=3;";
        public static string SQLMetaDataCacheFileName               = "FilrMetaData.db";
        /// <summary>
        /// Values stored in file_metadata.file_type. The select queries match this column with
        /// LIKE, so passing '%' instead of one of these words matches both folders and files.
        /// </summary>
        public static string SQLFilrFolderTypeID                    = "binder";
        public static string SQLFilrFileTypeID                      = "file";

        /// <summary>
        /// The root row uses "-" as parent_path, a single backslash as file_path and "-2" as id.
        /// GetSubItemsListFromFileMetaDataQueryFormat also returns rows whose parent is "-", so
        /// root-level rows appear in every listing.
        /// </summary>
        public static string SQLFilrRootFolderParent                  = "-";
        public static string SQLFilrRootFolder                        = "\\";
        public static string SQLFilrRootFolderID                      = "-2";

        /// <summary>
        /// Single characters, used as the separator between key and value and between entries, so a
        /// parsed string splits first on ',' then on '='.
        /// </summary>
        public static char MetaDataKeyValueSeperator                 = '=';
        public static char MetaDataSeperator                         = ',';

        /// <summary>
        /// These match the Windows path limits of 260 characters for a full file path and 248 for a
        /// directory path.
        /// </summary>
        public static int MAX_FILE_PATH_LENGTH                        = 260;
        public static int MAX_FOLDER_PATH_LENGTH                      = 248;

        /// <summary>
        /// file_path is the primary key with COLLATE NOCASE, so "C:\A.txt" and "c:\a.txt" address
        /// the same row. start_time is text, the byte counts are integers, and status is an integer
        /// code.
        /// </summary>
        public static string CreateDownloadCacheTableQuery           = @"CREATE TABLE IF NOT EXISTS download_progress (file_path TEXT PRIMARY KEY COLLATE NOCASE, " +
                                                                                                          " start_time VARCHAR(100), " +
                                                                                                        "    total_bytes UNSIGNED BIG INT," +
                                                                                                       "bytes_read UNSIGNED BIG INT, " +
                                                                                                         "status INT)";

        /// <summary>
        /// Five placeholders: path, start time, total bytes, bytes read and status. INSERT OR
        /// IGNORE keeps an existing row for the same path unchanged, with its old start time and
        /// progress, so restarting a download from zero needs the delete statement first.
        /// </summary>
        public static string InsertDownloadProgressQueryFormat       = @"INSERT OR IGNORE INTO download_progress (file_path, " +
                                                                                                                " start_time, total_bytes,bytes_read, status) " +
                                                                                                    @"    VALUES ('{0}','{1}',{2},{3},{4})";

        /// <summary>
        /// {0} is the path, {1} the bytes read, {2} the new status and {3} a status that must not
        /// be overwritten. Example: with {3} equal to the cancel code, a late progress write to a
        /// cancelled row matches nothing and the row stays cancelled.
        /// </summary>
        public static string UpdateDownloadProgressQueryFormat       = @"UPDATE download_progress " +
                                                                        @"SET bytes_read={1},status={2} " +
                                                                        @"WHERE (file_path='{0}' AND status!={3})";

        /// <summary>
        /// The first query fetches one row by path; the next one fetches every row with a given
        /// status code.
        /// </summary>
        public static string GetItemFromDownloadProgressQueryFormat   = @"SELECT * from download_progress where file_path = '{0}'";
        public static string GetAllItemaFromDownloadProgressQueryFormat = @"SELECT * from download_progress where status = {0}";
        public static string DeleteItemFromDownloadProgressQueryFormat = @"DELETE FROM download_progress WHERE file_path = '{0}'";

        /// <summary>
        /// {0} appears twice, as the new status and as the excluded status, so only rows not
        /// already in that status are changed.
        /// </summary>
        public static string CancelAllDownloadsInDownloadProgressQueryFormat = @"UPDATE download_progress SET status={0} " +
                                                                                   @"WHERE status != {0}";
        /// <summary>
        /// Single-row form of the cancel: {0} is the path and {1} is both the new status and the
        /// excluded one.
        /// </summary>
        public static string CancelDownloadItemInDownloadProgressQueryFormat = @"UPDATE download_progress SET status={1} " +
                                                                           @"WHERE (file_path='{0}' AND status!={1})";

        /// <summary>
        /// Column names for reading download_progress rows by name; they must match the CREATE
        /// TABLE text above.
        /// </summary>
        public static string DownloadProgressFileNameColumn          = "file_path";
        public static string DownloadProgressStartTimeColumn         = "start_time";
        public static string DownloadProgressTotalBytesColumn        = "total_bytes";
        public static string DownloadProgressBytesReadColumn         = "bytes_read";
        public static string DownloadProgressStatusColumn            = "status";


        /* filemetadata table operations */
        public static string CreateFileMetaDataTableQuery       = @"CREATE TABLE IF NOT EXISTS file_metadata (" +
                                                                        "file_path TEXT UNIQUE COLLATE NOCASE," +
                                                                        "parent_path TEXT REFERENCES file_metadata(file_path)," +
                                                                       "file_name TEXT," +
                                                                       "id TEXT," +
                                                                       "parent_id TEXT," +
                                                                       "owning_entity TEXT," +
                                                                       "file_type TEXT," +
                                                                       "creation_date TEXT," +
                                                                       "modification_date TEXT," +
                                                                       "file_size TEXT," +
                                                                       "last_modified TEXT," +
                                                                       "metadata TEXT," +
                                                                       "local_delete BOOLEAN DEFAULT 0," +
                                                                       "server_delete BOOLEAN DEFAULT 0," +
                                                                       "cache_updated_time TEXT," +
                                                                       "sync_updated_time TEXT," +
                                                                       "local_item BOOLEAN DEFAULT 0," +
                                                                       "file_attributes TEXT,"+
                                                                       "PRIMARY KEY(file_path))";

        /// <summary>
        /// Eleven placeholders, {0} to {10}, in the column order listed. This writes metadata but
        /// not owning_entity or file_attributes, and local_item keeps its default 0. file_path is
        /// both UNIQUE and primary key, so a row already present for that path, compared without
        /// case, is left unchanged.
        /// </summary>
        public static string InsertOrIgnoreOfflineFolderMetaDataQueryFormat  = @"INSERT OR IGNORE INTO file_metadata (file_path," +
                                                                                "parent_path," +
                                                                               "file_name," +
                                                                               "id," +
                                                                               "parent_id," +
                                                                               "file_type," +
                                                                               "creation_date," +
                                                                               "modification_date," +
                                                                               "file_size," +
                                                                               "last_modified," +
                                                                               "metadata," +
                                                                               "server_delete)" +
                                                                            "VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}', 0);";

        /// <summary>
        /// Twelve placeholders, with {11} the owning entity. INSERT OR REPLACE drops the
        /// conflicting row and inserts a new one, so columns not listed, such as local_delete,
        /// local_item, cache_updated_time, sync_updated_time and file_attributes, return to their
        /// defaults of 0 or NULL.
        /// </summary>
        public static string InsertOrUpdateFileMetaDataQueryFormat  = @"INSERT OR REPLACE INTO file_metadata (file_path," +
                                                                               "parent_path," +
                                                                               "file_name," +
                                                                               "id," +
                                                                               "parent_id," +
                                                                               "file_type," +
                                                                               "creation_date," +
                                                                               "modification_date," +
                                                                               "file_size," +
                                                                               "last_modified," +
                                                                               "metadata," +
                                                                               "owning_entity,"+
                                                                               "server_delete)" +
                                                                            "VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}',0);";

        /// <summary>
        /// Marks the row as a local item (local_item 1), with {10} the owning entity and {11} the
        /// file attributes; the metadata column is not written. An existing row for the path is
        /// kept as is.
        /// </summary>
        public static string InsertOrIgnoreFileMetaDataQueryFormat = @"INSERT OR IGNORE INTO file_metadata (file_path,parent_path,file_name,id,parent_id," +
                                                                               "file_type,creation_date,modification_date,file_size,last_modified,owning_entity,file_attributes,server_delete,local_item)" +
                                                                            "VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}',0,1);";

        /// <summary>
        /// Same columns and placeholders as the ignore form above, but it replaces the row, which
        /// resets unlisted columns such as local_delete, metadata, cache_updated_time and
        /// sync_updated_time.
        /// </summary>
        public static string InsertOrReplaceFileMetaDataQueryFormat = @"INSERT OR REPLACE INTO file_metadata (file_path,parent_path,file_name,id,parent_id," +
                                                                               "file_type,creation_date,modification_date,file_size,last_modified,owning_entity,file_attributes,server_delete,local_item)" +
                                                                            "VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}',0,1);";

        /// <summary>
        /// Before a row is deleted, this removes every row whose path starts with that row's path
        /// followed by a backslash. Deleting "\A" therefore also removes "\A\b" and "\A\b\c", but
        /// not "\AB".
        /// </summary>
        public static string RecursiveDeleteTriggerOnFileMetaDataQuery = @"CREATE TRIGGER IF NOT EXISTS on_delete_trigger_file_metadata BEFORE DELETE " +
                                                                              "ON file_metadata BEGIN DELETE FROM file_metadata WHERE file_path like OLD.file_path || '\\%' ESCAPE '/'; END;";

        /// <summary>
        /// Index on parent_path, the column that most of the folder-listing, flag and sweep
        /// statements below filter on.
        /// </summary>
        public static string CreateParentPathIndexFileMetaDataQueryFormat = @"CREATE INDEX parent_path ON file_metadata (parent_path);";
        

        /// <summary>
        /// These add a column with no declared type to an older table, which SQLite accepts. SQLite
        /// reports an error if the column already exists, so callers must expect that on an
        /// up-to-date database.
        /// </summary>
        public static string AddFilrAttributeColumn = @"ALTER TABLE file_metadata ADD COLUMN file_attributes;";

        public static string AddSyncUpdatedTimeColumn = @"ALTER TABLE file_metadata ADD COLUMN sync_updated_time;";

        /// <summary>
        /// {0} is the flag value and {1} the parent path; locally deleted children are skipped. The
        /// insert statements write server_delete as 0, so marking a folder's children with 1,
        /// reinserting the entries the server still lists, and then running the
        /// delete-by-server_delete statements removes only the rows that were not reinserted.
        /// </summary>
        public static string UpdateServerDeleteItemFolderMetaDataQueryFormat  = "UPDATE file_metadata SET server_delete = {0} " +
                                                                                 "WHERE parent_path = '{1}' AND local_delete != 1";


        /// <summary>
        /// Despite its name, this sets server_delete, not local_delete, and only on the folder's
        /// children that are local items and not locally deleted.
        /// </summary>
        public static string UpdateLocalDeleteItemFolderMetaDataQueryFormat = "UPDATE file_metadata SET server_delete = {0} " +
                                                                                "WHERE parent_path = '{1}' AND local_item = 1 AND local_delete != 1";

        /// <summary>
        /// Clears server_delete for one path, and only if that row is a local item.
        /// </summary>
        public static string ResetLocalDeleteItemFolderMetaDataQueryFormat = "UPDATE file_metadata SET server_delete = 0 " +
                                                                                "WHERE file_path = '{0}' AND local_item = 1;";

        /// <summary>
        /// The first form sets local_item on one path; the second sets it on every direct child of
        /// a parent path.
        /// </summary>
        public static string UpdateLocalItemFolderMetaDataQueryFormat  = "UPDATE file_metadata SET local_item = {0} WHERE file_path = '{1}';";
        public static string ResetLocalItemMetaDataQueryFormat = "UPDATE file_metadata SET local_item = {0} WHERE parent_path = '{1}'";
        /// <summary>
        /// Rows with local_delete set are hidden. {1} is a LIKE pattern escaped with '/', such as
        /// "binder" or "%", and rows with local_item set match whatever the type pattern is.
        /// </summary>
        public static string GetItemFromFileMetaDataQueryFormat       = "SELECT * FROM file_metadata WHERE (file_path = '{0}' AND local_delete != 1 AND ((file_type like '{1}' ESCAPE '/') OR (local_item = 1)))";
        /// <summary>
        /// Counts direct children that are not locally deleted; the result column is aliased to the
        /// name in SubItemCountColumn.
        /// </summary>
        public static string GetSubItemCountMetaDataQueryFormat       = "SELECT COUNT(*) AS count FROM file_metadata WHERE parent_path = '{0}' AND local_delete != 1";
        /// <summary>
        /// Reads the flag without filtering on it, unlike GetItemFromFileMetaDataQueryFormat, so it
        /// can confirm that an item was locally deleted.
        /// </summary>
        public static string GetLocalDeleteItemFromFileMetaDataQueryFormat       = "SELECT local_delete FROM file_metadata WHERE file_path = '{0}'";
        public static string GetFileSizeFromFileMetaDataQueryFormat   = "SELECT file_size FROM file_metadata WHERE file_path = '{0}'";

        /// <summary>
        /// Lists the direct children flagged as locally deleted, the counterpart of the listing
        /// query that hides them.
        /// </summary>
        public static string GetSubItemsWithLocalDeleteFlagQueryFormat = "SELECT * FROM file_metadata WHERE parent_path = '{0}' AND local_delete = 1";
        /// <summary>
        /// Placeholders are out of order: {0} is the parent, {1} a name LIKE pattern, {2} the page
        /// size, {3} the offset and {4} the type pattern. Example: with 50 rows per page, the third
        /// page uses LIMIT 50 OFFSET 100.
        /// </summary>
        public static string GetSubItemsListFromFileMetaDataQueryFormat = "SELECT * FROM file_metadata WHERE (parent_path = '{0}' OR parent_path = '-') AND (file_name LIKE '{1}' ESCAPE '/') AND ((file_type like '{4}' ESCAPE '/') OR (local_item = 1)) AND (local_delete != 1) LIMIT {2} OFFSET {3}";
        /// <summary>
        /// Yields no row when the path is not flagged as locally deleted, so an empty result means
        /// "not deleted locally".
        /// </summary>
        public static string GetLocallyDeletedItemFromFileMetaDataQueryFormat = "SELECT id FROM file_metadata WHERE file_path = '{0}' AND local_delete = 1";
        /// <summary>
        /// {0} is the path and {1} the flag. In this non-verbatim string, '\\' becomes a single
        /// backslash in SQL, so direct children of the root are never flagged.
        /// </summary>
        public static string SetDeleteFlagInFileMetaDataQueryFormat   = "UPDATE file_metadata SET local_delete = {1} WHERE file_path = '{0}' AND parent_path != '\\';";

        /// <summary>
        /// Direct children of the root are protected the same way, and the BEFORE DELETE trigger
        /// also removes every row below the deleted path.
        /// </summary>
        public static string DeleteItemFromFileMetaDataQueryFormat    = "DELETE FROM file_metadata WHERE file_path = '{0}' AND parent_path != '\\'";
        /// <summary>
        /// Removes only the descendants of {0}, not the row for {0} itself, because the pattern
        /// requires a backslash after the path.
        /// </summary>
        public static string DeleteSubItemFromFileMetaDataQueryFormat = "DELETE FROM file_metadata WHERE file_path LIKE '{0}\\%' ESCAPE '/'";
        /// <summary>
        /// Sweeps children still marked server_delete whose path differs from their id.
        /// </summary>
        public static string DeleteItemMetaDataFromFileMetaDataQueryFormat = "DELETE FROM file_metadata WHERE parent_path = '{0}' AND server_delete = 1 AND file_path != id";
        /// <summary>
        /// Sweeps children still marked server_delete whose path equals their id, but only if they
        /// are not local items and not locally deleted.
        /// </summary>
        public static string DeleteLocalItemMetaDataFromFileMetaDataQueryFormat = "DELETE FROM file_metadata WHERE parent_path = '{0}' AND server_delete = 1 AND local_item = 0 AND file_path = id AND local_delete != 1";

        /// <summary>
        /// Reads both timestamps together; the update that follows takes the new last_modified as
        /// {0}, the cache time as {1} and the path last as {2}.
        /// </summary>
        public static string GetLastModifiedTimeFromFileMetaDataQueryFormat = "SELECT last_modified, cache_updated_time FROM file_metadata WHERE file_path = '{0}'";
        public static string UpdateLastModTimeFromFileMetaDataQueryFormat = "UPDATE file_metadata SET last_modified = '{0}', cache_updated_time = '{1}' WHERE file_path = '{2}'";

        /// <summary>
        /// The sync time has its own read and write pair, separate from the last-modified and cache
        /// pair above.
        /// </summary>
        public static string GetSyncUpdatedTimeFromFileMetaDataQueryFormat = "SELECT sync_updated_time FROM file_metadata WHERE file_path = '{0}'";

        public static string UpdateSyncUpdatedTimeInFileMetaDataQueryFormat = "UPDATE file_metadata SET sync_updated_time = '{0}' WHERE file_path = '{1}'";

        /// <summary>
        /// Writes size and attributes as quoted text; {2} is the path.
        /// </summary>
        public static string UpdateFilePropertyInFileMetaDataQueryFormat = "UPDATE file_metadata SET file_size = '{0}', file_attributes = '{1}' WHERE file_path = '{2}'";

        /// <summary>
        /// Column names for reading file_metadata rows by name; there is none for parent_path,
        /// server_delete or local_item.
        /// </summary>
        public static string FileMetadataFilePathColumn               = "file_path";
        public static string FileMetadataFileNameColumn               = "file_name";
        public static string FileMetadataIDColumn                     = "id";
        public static string FileMetadataParentIDColumn               = "parent_id";
        public static string FileMetadataOwningEntityColumn           = "owning_entity";
        public static string FileMetadataFileTypeColumn               = "file_type";
        public static string FileMetadataCreationDateColumn           = "creation_date";
        public static string FileMetadataModificationDateColumn       = "modification_date";
        public static string FileMetadataFileSizeColumn               = "file_size";
        public static string FileMetadataLastModifiedColumn           = "last_modified";
        public static string FileMetadataCacheUpdatedItemColumn       = "cache_updated_time";
        public static string FileMetadataSyncUpdatedColumn            = "sync_updated_time";
        public static string FileMetadataMetaDataColumn               = "metadata";
        public static string FileMetadataLocalDeleteColumn            = "local_delete";
        public static string FileMetadataFileAttributesColumn         = "file_attributes";

        public static string SubItemCountColumn                       = "count";

        /* user_profile table operations */
        public static string CreateUserProfileCacheTableQuery           = @"CREATE TABLE IF NOT EXISTS user_profile (user_name TEXT PRIMARY KEY, " +
                                                                                                            " offline_updated_time VARCHAR(100))";
        /// <summary>
        /// user_name is the primary key, so a second insert for the same user replaces the stored
        /// offline time. The select that follows has no filter and returns every row.
        /// </summary>
        public static string InsertOrUpdateUserProfileQueryFormat       = @"INSERT OR REPLACE INTO user_profile (user_name," +
                                                                                                                "offline_updated_time)" +
                                                                                                    @"VALUES ('{0}','{1}')";
        public static string GetUserProfileQueryFormat                   = @"SELECT * FROM user_profile";

        public static string UserProfileUserNameColumn               = "user_name";

        public static string UserProfileOfflineUpdatedTimeColumn     = "offline_updated_time";


        /// <summary>
        /// Key-value cache keyed by id; INSERT OR REPLACE overwrites the earlier value for the same
        /// id, and the select returns no row for an unknown id.
        /// </summary>
        public static string CreateShareMetaDataCacheTableQuery           = @"CREATE TABLE IF NOT EXISTS ShareMetaData (id TEXT PRIMARY KEY, " +
                                                                                                            " value TEXT)";
        public static string InsertOrUpdateShareMetaDataQueryFormat       = @"INSERT OR REPLACE INTO ShareMetaData (id," +
                                                                                                                "value)" +
                                                                                                    @"VALUES ('{0}','{1}')";
        public static string GetShareMetaDataQueryFormat                   = @"SELECT value FROM ShareMetaData WHERE id = '{0}'";
        public static string ShareInfoValueColumn                             = "value";

        /// <summary>
        /// Same shape and overwrite rule as the share cache, kept in its own table.
        /// </summary>
        public static string CreateCommentsMetaDataCacheTableQuery = @"CREATE TABLE IF NOT EXISTS CommentsMetaData (id TEXT PRIMARY KEY, " +
                                                                                                 " value TEXT)";
        public static string InsertOrUpdateCommentsMetaDataQueryFormat = @"INSERT OR REPLACE INTO CommentsMetaData (id," +
                                                                                                     "value)" +
                                                                                         @"VALUES ('{0}','{1}')";
        public static string GetCommentsMetaDataQueryFormat = @"SELECT value FROM CommentsMetaData WHERE id = '{0}'";
        public static string CommentsInfoValueColumn = "value";



        public static string CreateAvatarsMetaDataCacheTableQuery = @"CREATE TABLE IF NOT EXISTS AvatarsMetaData (id TEXT PRIMARY KEY, " +
                                                                                                 " value BLOB)";
        public static string InsertOrUpdateAvatarsMetaDataQueryFormat = @"INSERT OR REPLACE INTO AvatarsMetaData (id," +
                                                                                                     "value)" +
                                                                                         @"VALUES (@id,@value)";
        public static string GetAvatarsMetaDataQueryFormat = @"SELECT value FROM AvatarsMetaData WHERE id = '{0}'";
        public static string AvatarsInfoIdColumn = "id";
        public static string AvatarsInfoValueColumn = "value";


        /// <summary>
        /// Dropping removes the whole cache table; IF EXISTS makes a repeat harmless, and the
        /// matching Create statement must run again before the table is used.
        /// </summary>
        public static string DropShareMetadataTableQueryFormat = @"DROP TABLE IF EXISTS ShareMetaData";
        public static string DropCommentsMetaDataTableQueryFormat = @"DROP TABLE IF EXISTS CommentsMetaData";
        public static string DropAvatarsMetaDatatableQueryFormat = @"DROP TABLE IF EXISTS AvatarsMetaData";
        /// <summary>
        /// Per-id deletes, removing one cached entry without touching the rest of its table.
        /// </summary>
        public static string DeleteShareMetaDataRowQueryFormat = @"DELETE FROM ShareMetaData WHERE  id='{0}'";

        public static string DeleteCommentsMetaDataRowQueryFormat = @"DELETE FROM CommentsMetaData WHERE  id='{0}'";

        public static string DeleteAvatarsMetaDataRowQueryFormat = @"DELETE FROM AvatarsMetaData WHERE  id='{0}'";

        


        /// <summary>
        /// JSONDownloadURLKey holds the same text as ContentString, "content".
        /// </summary>
        public static string JSONDownloadURLKey                 = "content";

        public static string JSONSharesKey                      = "shares";

        public static string JSONLibraryTreeKey                 = "child_library_tree";
    }

    /// <summary>
    /// Exception that carries a code string and a message string alongside the standard exception
    /// data.
    /// </summary>
    public class FilrWebException : Exception
    {
        private string _exceptionCode = string.Empty;
        private string _exceptionMessage = string.Empty;

        /// <summary>
        /// The base constructor gets no arguments, so Exception.Message keeps its default text; the
        /// text given here is available only through ExceptionMessage.
        /// </summary>
        public FilrWebException(string exceptionCode, string exceptionMessage)
        {
            _exceptionCode = exceptionCode;
            _exceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// Read-only; set once by the constructor and empty only if the constructor was passed an
        /// empty string.
        /// </summary>
        public string ExceptionCode
        {
            get
            {
                return _exceptionCode;
            }
        }

        public string ExceptionMessage
        {
            get
            {
                return _exceptionMessage;
            }
        }
    }
}
