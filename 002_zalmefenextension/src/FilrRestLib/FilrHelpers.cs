/*
 * Wraps Filr REST endpoints as typed calls. Each builds a relative path, sends it through GET or
 * POST, and turns the JSON reply into a contract object. It does this either through Read and
 * Write, which use DataContractJsonSerializer, or through a type's own Convert method. Paths
 * resolve against the base set by initializeClient or SetIsFilr, so one of those must run first.
 */
using JalvoNo;

namespace FilrRestLib
{
    //**************************************************************************
    // WebServiceClient: the Filr REST calls that read or send a JalvoNo contract
    //**************************************************************************
    public partial class WebServiceClient
    {
        /// <summary>
        /// Paged calls ask for 100 entries starting at the offset first, so the caller gets the
        /// next page by passing first + 100, for example 0, 100, 200.
        /// </summary>
        private const int PageSize = 100;

        public FilrUser GetCurrentFilrUserDetails()
        {
            // A reply that is empty comes back as null from Read rather than as an empty user.
            return Read<FilrUser>(GET("/self"));
        }

        public FilrUser GetCurrentUserDetails()
        {
            // Gives the same result as GetCurrentFilrUserDetails, through the same "/self"
            // request.
            return GetCurrentFilrUserDetails();
        }

        public FilrUser GetUserDetails(string id)
        {
            // The id goes into the path as given, with no encoding.
            return Read<FilrUser>(GET("/users/" + id));
        }

        public FilrUserList ListFilteredUsers(string keyword, int count)
        {
            // Only the keyword is URL-encoded. The count is passed as given and is not limited to
            // PageSize.
            return FilrUserList.ConvertToFilrUserList(GET("/users?keyword=" + Query(keyword) + "&first=0&count=" + count));
        }

        public FilrBinder GetBinderDetails(string id)
        {
            // From here on, the JSON is handed to each result type's own Convert method instead of
            // Read.
            return FilrBinder.ConvertToFilrBinder(GET("/binders/" + id));
        }

        public FilrBinderList GetWorkspaceChildren(string id)
        {
            return FilrBinderList.ConvertToFilrBinderList(GET("/workspaces/" + id + "/binders"));
        }

        public FilrBinderList GetFolderChildren(string id, int first)
        {
            return FilrBinderList.ConvertToFilrBinderList(GET("/folders/" + id + "/library_folders?first=" + first + "&count=" + PageSize));
        }

        public FilrBinderList GetMyTeams()
        {
            return FilrBinderList.ConvertToFilrBinderList(GET("/self/teams"));
        }

        public FilrBinderList GetMyFavorites()
        {
            return FilrBinderList.ConvertToFilrBinderList(GET("/self/favorites"));
        }

        public FilrBinderList GetMyFilesFolders(int first)
        {
            return FilrBinderList.ConvertToFilrBinderList(GET("/self/my_files/library_folders?first=" + first + "&count=" + PageSize));
        }

        public FilrBinderList GetMyNetFolders(int first)
        {
            return FilrBinderList.ConvertToFilrBinderList(GET("/net_folders?first=" + first + "&count=" + PageSize));
        }

        public FilrChildLibraryFiles ListFilesSharedWithUser(string userId)
        {
            return FilrChildLibraryFiles.ConvertToFilrChildLibraryFiles(GET("/self/files_shared_with_user/" + userId + "/library_files"));
        }

        public FilrChildLibraryFiles GetMyFilesEntries(int first)
        {
            return FilrChildLibraryFiles.ConvertToFilrChildLibraryFiles(GET("/self/my_files/library_files?first=" + first + "&count=" + PageSize));
        }

        public FilrChildLibraryFiles GetFolderFilesEntries(string id, int first)
        {
            return FilrChildLibraryFiles.ConvertToFilrChildLibraryFiles(GET("/folders/" + id + "/library_files?first=" + first + "&count=" + PageSize));
        }

        /// <summary>
        /// The href may be absolute or start under the REST base, because Address resolves both
        /// forms.
        /// </summary>
        public FilrChildLibraryFiles GetChildLibraryFiles(string href)
        {
            return FilrChildLibraryFiles.ConvertToFilrChildLibraryFiles(GET(href));
        }

        public FilrFolderEntry GetFolderEntryDetails(string id)
        {
            return FilrFolderEntry.ConvertToFilrFolderEntry(GET("/folder_entries/" + id));
        }

        public FilrFolder GetFolderDetails(string id)
        {
            return FilrFolder.ConvertToFilrFolder(GET("/folders/" + id));
        }

        public FilrZoneConfig GetZoneConfig()
        {
            return FilrZoneConfig.ConvertToFilrZoneConfig(GET("/zone_config"));
        }

        public FilrShare AddShareToFile(string entryId, FilrShare share)
        {
            // The share is written as a JSON body, and the share the server returns is read back.
            return Read<FilrShare>(POST("/folder_entries/" + entryId + "/shares", Write(share)));
        }

        public FilrShare AddShareToFileNotify(string entryId, FilrShare share)
        {
            // Sends the same request as AddShareToFile, with notify=true added to the query
            // string.
            return Read<FilrShare>(POST("/folder_entries/" + entryId + "/shares?notify=true", Write(share)));
        }

        public TeamWorksReplyEntity TeamWorksGetEntryCommentList(string entryId)
        {
            // Reads the replies of a folder entry as one TeamWorksReplyEntity.
            return Read<TeamWorksReplyEntity>(GET("/folder_entries/" + entryId + "/replies"));
        }
    }
}
