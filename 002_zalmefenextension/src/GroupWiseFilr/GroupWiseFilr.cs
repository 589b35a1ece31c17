using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using HtmlAgilityPack;
using System.ServiceModel;   
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using JalvoNo;

namespace GroupWiseFilr
{
    /// <summary>
    /// Abstract:   this interface defines a teaming entry
    /// </summary>
	[ComVisible(true)] 
	public interface ITimestamp
	{
        /// <summary>
        /// Every interface in this file is ComVisible and uses the default dual layout, so the
        /// order members are declared in is the vtable order that compiled COM clients bind to. Add
        /// new members at the end, and never reorder or remove existing ones.
        /// </summary>
        System.DateTime Date { get; }
        string Name { get; }
        string Title { get; }
	}

    /// <summary>
    /// Abstract:   This interface defines a Teaming (Filr) TreeEntry
    /// </summary>
    [ComVisible(true)]
    public interface ITreeEntry
    {
        /// <summary>
        /// Id is an int here, while ITeaming's tree and folder lookups take a long. Passing it on
        /// widens without loss, but putting a long id into this type would need a checked
        /// narrowing.
        /// </summary>
        int Id { get; }
        string Title { get; }
        string Type { get; }
        string Family { get; }
        string PermaLink { get; }
        string Image { get; }
        bool HasChildren { get; }

        /// <summary>
        /// Abstract:   Get the children of a Tree Entry
        /// </summary>
        /// <returns>an enumerable list of entries</returns>
        System.Collections.IEnumerable GetChildren();

        /// <summary>
        /// Abstract:   Get the users on a team
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerable GetTeamMembers();
    }

    /// <summary>
    /// Abstract:   this interface defines a Teaming (Filr) TreeEntry
    /// </summary>
    [ComVisible(true)]
    public interface ITreeFileEntry
    {
        /// <summary>
        /// FileId is a string and Id is an int, so they are separate keys. GetThumbnail and
        /// GetFileEntryUrl take the file id as a string together with a long folder id.
        /// </summary>
        string FileId { get; }
        int Id { get; }
        string FileName { get; }
        /// <summary>
        /// A byte[] property crosses COM as a SAFEARRAY of bytes, so the client works with the
        /// array it received, not with this property.
        /// </summary>
        byte[] Thumbnail { get; }
        bool CanReshare { get; }
        /// <summary>
        /// Length and ModifiedDate are strings, so size and date arrive as text. A caller that
        /// computes with them must parse them and handle text that does not parse.
        /// </summary>
        string Length { get; }
        string Owner { get; }
        string ModifiedDate { get; }
    }

    /// <summary>
    /// Abstract:   this interface represents a teaming ticket
    /// </summary>
    [ComVisible(true)] 
    public interface ITeaming
	{
		/// <summary>
		/// No setter is declared for URL, UserName or Password; Init takes the same three values as
		/// arguments.
		/// </summary>
		string URL { get; }
		string UserName { get; }
		string Password { get; }
        /// <summary>
        /// Quota and usage are 64-bit, so values past 2^31 fit. A COM client needs a 64-bit integer
        /// type (VT_I8) to read them without truncation.
        /// </summary>
        long DiskSpaceQuota { get; }
        long DiskSpaceUsed { get;  }
        bool IsEmailPluginEnabled { get;  }
        /// <summary>
        /// Measured in days, the same unit as the daysToExpire arguments, which the method docs
        /// treat as -1 for the default.
        /// </summary>
        int EmailDaysToExpire { get;  }
        /// <summary>
        /// A count of downloads, in the same unit as the downloadLimit arguments of
        /// UploadAttachmentAsync and UpdateRecipients.
        /// </summary>
        int EmailDownloadLimit { get;  }
        bool AllowPublicSharing { get; }
        bool AllowAttachmentPublicSharing { get; }
        bool AttachmentPolicy { get; }
        long AttachmentSize { get; }
        bool ExpirationPolicy { get; }
        bool ModifyPolicyLimits { get; }
        bool OverridePolicy { get; }


        /// <summary>
        /// Abstract:   create proxy information before auth
        /// </summary>
        /// <param name="bIsProxy">are we using a proxy server</param>
        /// <param name="proxyServer">proxy server URL</param>
        /// <param name="username">proxy username</param>
        /// <param name="password">proxy password</param>
        void SetProxyInformation(bool bIsProxy, string proxyServer, string username, string password);

        /// <summary>
        /// Abstract:   check to see if we have proxy information
        /// </summary>
        /// <returns>true/false</returns>
        bool IsProxyInformationSet();

        /// <summary>
        /// Abstract:   clear proxy information
        /// </summary>
        void ClearProxyInformation();


		/// <summary>
		/// Abstract:	a synchronous login to the server, vrified through use of a dummy command
		/// </summary>
		/// <param name="url">server's url, ending with ssf/ws/TeamingService</param> 
		/// <param name="username">users username</param>
		/// <param name="password">users password</param> 
		/// <param name="bIsFilr">is this a Filr login or Teaming</param>
		/// <returns>0 = success, 1 = invalid username or password, 2 = endPoint is empty.</returns>
		uint Init(string url, string username, string password, bool bIsFilr);

        /// <summary>
        /// Abstract:   Test whether we have direct authentication
        /// </summary>
        bool IsDirectAuth { get; }

        /// <summary>
        /// Abstract:   used for SAML or website auth
        /// </summary>
        /// <returns>uint</returns>
        uint DoWebsiteAuth();

        /// <summary>
        /// Abstract:   used for VIA
        /// </summary>
        /// <param name="redirect">The redirect URL after authentication at the IDP through a browser</param>
        /// <returns>uint</returns>
        uint HandleAuthRedirect(string redirect);

        /// <summary>
        /// Abstract:   set the cookies that the webDAV class should use for auth
        /// </summary>
        void SetCookies();

        /// <summary>
        /// Abstract:   get a string version of the cookies
        /// </summary>
        /// <returns>a string representation of the cookies</returns>
        string GetCookies();

		/// <summary>
		/// Abstract:   returns the definition id of an entry definiton name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		string GetDefinitionIdByName(string name);

        /// <summary>
        /// Abstract:   downloads a zipped up MIME file of the entry to the local machine.
        /// </summary>
        /// <param name="entryId"></param>
        /// <param name="filePath"></param>
        void GetEntryAsMime(long entryId, string filePath, bool getAttach);

		/// <summary>
		/// Abstract:	Downloads the named file attachment to the local machine (and on to disk)
		/// </summary>
        /// <param name="entryID"></param>
		/// <param name="fileId"></param>
        /// <param name="filePath"></param>
		/// <param name="asError"></param>
        void GetEntryAttachment(long entryId, string fileId, string filePath, ref string asError);

        /// <summary>
        /// Abstract:   Gets a file entry as MIME and unzips it to the directory provided
        /// </summary>
        /// <param name="entryId">the id of the email</param>
        /// <param name="fileId">the id of the file attachment</param>
        /// <param name="filePath">the path to unzip to</param>
        /// <param name="asError">any error message</param>
        void GetEmailEntryAttachment(long entryId, string fileId, string filePath, ref string asError);

		/// <summary>
		/// Abstract:   downloads a dile from url and saves it to downloadPath.
		/// </summary>
		/// <param name="url"></param>
		/// <param name="downloadPath"></param>
		void DownloadUrl(string url, string downloadPath);

		/// <summary>
		/// Abstract:	This method returns a page of users.
		/// </summary>
		/// <param name="iFirstEntry">index of the first user</param> 
		/// <param name="iMaxEntries">maximum number of users to return</param> 
		/// <returns>IEnumerable list of users</returns>
		System.Collections.IEnumerable GetUsers(int iFirstEntry, int iMaxEntries);

		/// <summary>
        /// Abstract:   gets a user by ID
		/// </summary>
		/// <param name="iUserId">id of the user</param>
		/// <returns>user object</returns>
		IUser GetUser(long iUserId);

        /// <summary>
        /// Abstract:   gets a user by name (GroupWise server ID)
        /// </summary>
        /// <param name="name">user name</param>
        /// <returns>user object</returns>
        IUser GetUserByName(string name);

        /// <summary>
        /// Abstract:   get a user by Email Address
        /// </summary>
        /// <param name="email">email address</param>
        /// <returns>user object</returns>
        IUser GetUserByEmail(string email);

        /// <summary>
        /// Abstract:   Gets a user based on full name
        /// </summary>
        /// <param name="fullname">name to use to search</param>
        /// <param name="fullname_alternative">alternative name with commas swapped out for spaces</param>
        /// <returns>the user object or null</returns>
        IUser GetUserByFullName(string fullname, string fullname_alternative);

		/// <summary>
		/// Abstract:	This method retrieves the teams of the user.
		/// </summary>
		/// <returns>IEnumerable list of teams</returns>
		System.Collections.IEnumerable GetMyTeams();


        /// <summary>
        /// Abstract:   This method retrieves a list of workspaces the user has defs as favorites
        /// </summary>
        /// <returns>enumerator object</returns>
        System.Collections.IEnumerable GetMyFavorites();

        /// <summary>
        /// Abstract:   Get a workspace tree of Files Folders
        /// </summary>
        /// <returns>enumerator object</returns>
        System.Collections.IEnumerable GetMyFilesFolders();

        /// <summary>
        /// Abstract:   Get a workspace tree of net folders home folders
        /// </summary>
        /// <returns>enumerator object</returns>
        System.Collections.IEnumerable GetMyNetFolders();

		/// <summary>
		/// Abstract:   Get the team members for a given workspace id
		/// </summary>
		/// <param name="iWorkspaceId">an id of an existing workspace</param>
		/// <returns>IEnumerable of IUser objects</returns>
		System.Collections.IEnumerable GetTeamMembers(long iWorkspaceId);

		/// <summary>
		/// Abstract:	This method traverses the user workspace to an arbitrary depth and returns a list.
		/// </summary>
		/// <param name="id">Id of the workspace item</param> 
		/// <param name="depth">arbitrary integer to specify the level (depth) of tree needed</param> 
		/// <returns>IEnumerable list of active workspace tree items</returns>
		System.Collections.IEnumerable GetWorkspaceTree(long id, int depth);

        /// <summary>
        /// Abstract:   Get the folder children
        /// </summary>
        /// <param name="id">the folder id</param>
        /// <param name="depth">the depth</param>
        /// <returns>Enumerator of TreeEntry objects</returns>
        System.Collections.IEnumerable GetFolderTree(long id, int depth);
        
        /// <summary>
		/// Abstract:	This method returns the tree entry of a workspace.
		/// </summary>
		/// <param name="id">Id of the workspace item</param> 
        /// <returns>TreeEntry object</returns>
        ITreeEntry GetWorkspaceTreeEntry(long id);

        /// <summary>
        /// Abstract:   Get the teaming/Filr Files sharedWithMe
        /// </summary>
        /// <returns>Enumerator of file entries</returns>
        System.Collections.IEnumerable GetFilrSharedWithMe();

        /// <summary>
        /// Abstract:   Get the teaming/Filr MyFiles
        /// </summary>
        /// <returns>Enumerator of file entries</returns>
        System.Collections.IEnumerable GetMyFilesEntries();

		/// <summary>
		/// Abstract:	This method searches the server and returns the results.
		/// </summary>
		/// <param name="query">the search query</param> 
		/// <param name="offset">offset of the first result</param> 
		/// <param name="maxresults">maximum number of results</param> 
		/// <param name="bFilr">is this a Filr search</param> 
		/// <returns>the search results</returns>
		ISearchResults Search(string query, int offset, int maxresults, bool bFilr);

        //Search2 version with net folder support
        ISearchResults Search2(string query, int offset, int maxresults, bool bFilr, bool bIsNetFolders);

        /// <summary>
		/// Abstract:   This method builds a url to a file and returns it. Changes per version of teaming.
		/// </summary>
		/// <param name="idFolder">the folder it was found in</param>
		/// <param name="idFile">the file it was found in</param>
		/// <returns>url string</returns>
		string GetFileEntryUrl(long idFolder, string idFile); 

        /// <summary>
        /// Abstract:   Gets a UNC path to the supplied file using WebDAV
        /// </summary>
        /// <param name="idFolder">the folder containing the file</param>
        /// <param name="idFile">the displayName of the file (!!!! 10 Mb !!!! - must match file name)</param>
        /// <returns>UNC path as string</returns>
        string GetWebDavUNCPath(long idFolder, string idFile);

        /// <summary>
        /// Abstract:   Gets the stem of the WebDav UNC path using cached data
        /// </summary>
        /// <returns>the stem string - or null</returns>
        string GetWebDavBaseUNCPath();
		
		/// <summary>
		/// Abstract:   This method returns the file size of a file in Teaming
		/// </summary>
		/// <param name="idFolder">the folder it was found in</param>
		/// <param name="idFile">the file it was found in</param>
		/// <returns>ulong - the filesize</returns>
		ulong GetFileEntrySize(long idFolder, string idFile);  

		/// <summary>
		/// Abstract:   Share an entry with an internal user.
		/// </summary>
		/// <param name="id">id of the entry</param>
		/// <param name="userid">id of the user</param>
		/// <param name="candit">can they edit it?</param>
		/// <param name="daysToExpire">if we are using expiring shares (-1 if not demanded)</param>
		/// <returns>bool - success</returns>
		bool ShareFileInternal(long id, long userid, bool canedit, int daysToExpire);

        /// <summary>
        /// Abstract:   Share an entry with an external user.
        /// </summary>
        /// <param name="id">id of the entry</param>
        /// <param name="email">email of the external user</param>
        /// <param name="canedit">can they edit it?</param>
        /// <param name="daysToExpire">if we are using expiring shares (-1 if not demanded)</param>
        /// <returns>bool - success</returns>
        bool ShareFileExternal(long id, string email, bool canedit, int daysToExpire);

		/// <summary>
		/// Abstract:   Gets the public url for the entry with expiry.
		/// </summary>
		/// <param name="id">id of any entry</param>
		/// <param name="daysToExpire">number of days to expire (-1 for default)</param>
		/// <returns>the fully formed URL</returns>
		string GetPublicLink(long id, int daysToExpire);

		/// <summary>
		/// Abstract:   Get the description of the entry specified.
		/// </summary>
		/// <param name="id">id of thew workspce or folder</param>
		/// <param name="bIsHTML">is the description HTML?</param>
		/// <returns>string representation</returns>
		string GetDescription(long id, bool bIsHTML);

		/// <summary>
		/// Abstract:   Gets a Folder entry with full GroupWise metadata
		/// </summary>
		/// <param name="id">the id of the folder</param>
		/// <returns>IFolderEntry - the object with much GW info</returns>
		IGWFilrFolderEntry GetFolderEntry(long id);

		/// <summary>
		/// Takes a long entry id, like GetFolderEntry. The non-generic IEnumerable reaches COM as
		/// an IEnumVARIANT enumerator, so each element arrives as a VARIANT and must be cast to its
		/// interface.
		/// </summary>
		System.Collections.IEnumerable GetAttachments(long id);

		/// <summary>
		/// Abstract:   Uploads an attachment to the server as a file and returns the new collection.
		/// </summary>
		/// <param name="path">local path</param>
		/// <param name="name">the friendly name</param>
		/// <returns>the full collection</returns>
		IFileProgress UploadFileAsync(long id, string path, string name);

		/// <summary>
		/// Send the file attachment as a concrete file to users with the properties determined.
		/// </summary>
		/// <param name="path">the path to the file</param>
		/// <param name="name">the name of the file</param>
		/// <param name="subject">the email subject</param>
		/// <param name="daysToExpire">the file expirty IN DAYS, assume -1 for defaults</param>
		/// <param name="downloadLimit">optional limit</param>
		/// <returns></returns>
		IFileProgress UploadAttachmentAsync(string path, string name, string subject, int daysToExpire, int downloadLimit);
		/// <summary>
		/// Takes the same trailing arguments, in the same order, as UploadAttachmentAsync, but a
		/// string sourceId in place of a local path. The result is polled through the returned
		/// IFileProgress, not returned directly.
		/// </summary>
		IFileProgress MailOneFilrFile(string sourceId, string name, string subject, int daysToExpire, int downloadLimit);

		/// <summary>
		/// Abstract:  returns a handle to the folder that the files in the drop bucket should be deposited in.
		/// </summary>
		/// <returns>the folder id</returns>
		long GetFolderIdOrCreate(string name);

		/// <summary>
		/// Abstract:   Creates a file falder with the displayName provided in the supplied folder
		/// </summary>
		/// <param name="id">the parent folder</param>
		/// <param name="name">the displayName for the new folder</param>
		/// <returns>the new id</returns>
		long CreateFolder(long id, string name);

        /// <summary>
        /// Abstract:   Gets the proper JPEG type thumbnail for the file in the parent folder
        /// </summary>
        /// <param name="id">the parent folder</param>
        /// <param name="fileid">the file id</param>
        /// <returns>byte array data corresponding to the thumb image</returns>
        byte[] GetThumbnail(long id, string fileid);

		/// <summary>
		/// Abstract:   gets the children of the folder specified.
		/// </summary>
		/// <param name="id">the specific folder</param>
		/// <returns>enumeratior of folder entry children</returns>
		System.Collections.IEnumerable GetFolderEntries(long id);

        /// <summary>
        /// Abstract:   GW IMAP servers configured for no expiration can initialized properly
        /// </summary>
        /// <returns>bool - can never expire</returns>
        bool GetFilesCanNeverExpire();

        /// <summary>
		/// Abstract:   updates the recipient list of a file properties.
		/// </summary>
		/// <param name="id">file id</param>
		/// <param name="subject">the subject for the email</param>
		/// <param name="daysToExpire">number of days file should "live"</param>
		/// <param name="downloadLimit">number of times a file can be downloaded</param>
		/// <param name="recipients">recipients, as a comma-separated list.</param>
        void UpdateRecipients(long id, string subject, int daysToExpire, int downloadLimit, string recipients);

        /// <summary>
        /// Abstract:   Check to see if a file with this name already exists, and return the guid thereof if it does.
        /// </summary>
        /// <param name="udwTeamingId">our current Teaming folder</param>
        /// <param name="displayName">our display name</param>
        /// <returns>unique identifier TeamingId&vFileId&fileEntryId&fileId</returns>
        bool CheckFileExists(long udwTeamingId, string displayName);

        /// <summary>
        /// Abstract:   Replaces the data which backs a given filename by just uploading over the one with the same name.
        /// </summary>
        /// <param name="udwTeamingId">our current Teaming folder</param>
        /// <param name="displayName">our display name</param>
        /// <param name="newPathName">path to the new file</param>
        /// <returns>the new attachment object or null</returns> 
        IAttachedFile ReplaceOneFile(long udwTeamingId, string displayName, string newPathName);
    }

    /// <summary>
    /// Abstract:   This interface represents a teaming user entry
    /// </summary>
	[ComVisible(true)] 
	public interface IUser
	{
        /// <summary>
        /// Id is the long that GetUser accepts. WorkspaceId is a separate id, and it is the one
        /// that workspace lookups take.
        /// </summary>
        long Id { get;  }
        /// <summary>
        /// Name is the value GetUserByName searches on, which its doc calls the GroupWise server
        /// ID.
        /// </summary>
        string Name { get; }
        string FirstName { get;  }
        string MiddleName { get; }
        string LastName { get; }
        string Phone { get; }
        /// <summary>
        /// EmailAddress is the same kind of value that GetUserByEmail takes as its search key.
        /// </summary>
        string EmailAddress { get; }

        /// <summary>
		/// Abstract:   This method returns the id of the user personal workspace.
		/// </summary>
		/// <returns>TeamingId</returns>
		long WorkspaceId { get; }

        /// <summary>
		/// Abstract:	This method returns the personal workspace object for the user.
		/// </summary>
		/// <returns>IWorkspace</returns>
		IWorkspace GetWorkspace();

		/// <summary>
		/// Abstract:   Gets the tree entry to that workspace
		/// </summary>
		/// <returns>ITreeEntry</returns>
		ITreeEntry GetWorkspaceTreeEntry();

   }

    /// <summary>
    /// Abstract:   this interface represents a teaming team
    /// </summary>
	[ComVisible(true)] 
	public interface ITeam
	{
		string Title { get; }
		/// <summary>
		/// BinderId is a long, the same width as the workspace ids that ITeaming takes.
		/// </summary>
		long BinderId { get; }

		/// <summary>
		/// Abstract:   gets the team members.
		/// </summary>
		/// <returns>enumerator to list of user objects</returns>
		System.Collections.IEnumerable GetMembers();

		/// <summary>
		/// Abstract:   this method gets the team's workspace.
		/// </summary>
		/// <returns>workspace for the team, get files, folders and more.</returns>
		IWorkspace GetWorkspace();

		/// <summary>
		/// Abstract:   Gets the tree entry to that workspace
		/// </summary>
		/// <returns>ITreeEntry</returns>
		ITreeEntry GetWorkspaceTreeEntry();
	}

    /// <summary>
    /// Abstract:   this interface represents a teaming workspace
    /// </summary>
	[ComVisible(true)]
	public interface IWorkspace
	{
        /// <summary>
		/// Abstract:   this method gets the team members of the workspace.
		/// </summary>
		/// <returns>enumerator to list of user objects</returns>
		System.Collections.IEnumerable GetTeamMembers();

        /// <summary>
        /// Abstract:   Creates a folder to hold files included in emails from GroupWise
        /// </summary>
        /// <param name="name">the name for the folder</param>
        /// <returns>IFolder - the Folder's RSS Url</returns>
        IFolder AddChildFileFolder(string name);
	}

    /// <summary>
    /// Abstract:   this interface represents a teaming folder.
    /// </summary>
	[ComVisible(true)]
	public interface IFolder
	{
        /// <summary>
        /// Abstract:   retrieves the RSS url for this folder...
        /// </summary>
        string RssUrl { get; }

        /// <summary>
		/// Abstract:   retrieves the iCal folder url...
		/// </summary>
		string ICalUrl { get; }
        
        /// <summary>
		/// Abstract:   This method gets all the folder entries in this folder.
		/// </summary>
		/// <returns>an enumerable container of entries.</returns>
		System.Collections.IEnumerable GetFolderEntries();

		/// <summary>
		/// Abstract:   adds a folder entry to being inserted on the server.
		/// </summary>
		/// <param name="title">title of the entry</param>
		/// <param name="description">string or HTML containing the description</param>
		/// <param name="IsHTML">is the description HTML?</param>
		/// <returns>none, check folder entry class</returns>
		FolderEntry AddFolderEntry(string title, string Description, bool IsHTML);

        /// <summary>
        /// Abstract:   Adds a file entry to the folder on the server.
        /// </summary>
        /// <param name="path">the path to the file</param>
        /// <param name="name">the name of the file</param>
        /// <returns>the ticket</returns>
        long AddFileEntry(string path, string name);


		/// <summary>
		/// Abstract:   Adds a file entry to the folder on the server.
		/// </summary>
		/// <param name="path">the path to the file</param>
		/// <param name="name">the name of the file</param>
		/// <param name="thumbnail">get a thumbnail for the file</param>
		/// <returns>a fully initialized attachment object upon success, null otherwise.</returns>
		IAttachedFile AddFileEntry2(string path, string name, bool thumbnail);

        /// <summary>
        /// Abstract:   Adds a child file folder to this folder and returns the RSS Url
        /// </summary>
        /// <param name="name">the name of the folder</param>
        /// <returns>IFolder - the Folder's RSS Url</returns>
        IFolder AddChildFileFolder(string name);
	}

    /// <summary>
    /// Abstract:   this interface defines a folder entry.
    /// </summary>
	[ComVisible(true)] 
	public interface IFolderEntry
	{
        /// <summary>
        /// Abstract:   adds an attachment to the object.
        /// </summary>
        /// <param name="file">the file to upload.</param>
        /// <returns>success or otherwise</returns>
        bool UploadAttachmentToFileEntry(string displayname, string file);

        /// <summary>
        /// Abstract:   updates the description of the object.
        /// </summary>
        /// <param name="description">the new description</param>
        /// <returns>success or otherwise</returns>
        bool UpdateDescription(string description);

        /// <summary>
        /// Abstract:   id specifies the entry number for this item.
        /// </summary>
        long Id { get; }
    }

	//this is Filr - feature client
	[ComVisible(true)]
	public interface IAttachedFile
	{
		string FileId { get; }
		string FileName { get; }
		ITimestamp Modified { get; }
		ITimestamp Created { get; }
		long Id { get; }
		byte[] Thumbnail { get; }
		string Href { get; }
	}

	//this interface is used to communicate the status of a file attachment upload
	[ComVisible(true)] 
	public interface IFileProgress
	{
        /// <summary>
        /// Abstract:   is the current operation done?
        /// </summary>
        /// <returns></returns>
		bool IsDone();

        /// <summary>
        /// Abstract:   gets the result of the current file operation.
        /// </summary>
        /// <returns></returns>
		IAttachedFile getResult();

		/// <summary>
		/// Abstract:   gets the upload progress as percentage.
		/// </summary>
		/// <returns>a value between 0 and 1</returns>
		long GetPercentage();

        /// <summary>
        /// Abstract:   cancels the current file operation.
        /// </summary>
        void Cancel();
	}

    /// <summary>
    /// Abstract:   All Teaming Searches are returned with this item
    /// </summary>
	[ComVisible(true)] 
	public interface ISearchEntry : ISearchItem
	{
		/// <summary>
		/// Abstract:   returns the document number
		/// </summary>
		string DocNumber { get; } 

		/// <summary>
		/// Abstract:   returns the document level.
		/// </summary>
		int DocLevel  {get ; } 

        /// <summary>
        /// Abstract:   returns a URL for the search item to teaming
        /// </summary>
        string Url { get;  }
    } 

    /// <summary>
    /// Abstract:   what type is this entry, a folder or workspace?
    /// </summary>
    [ComVisible(true)] 
    public interface ISearchItem 
    {
        /// <summary>
		/// Abstract:   gets the Item ID
		/// </summary>
		long Id { get; } 
		 
		/// <summary>
		/// Abstract:   gets the binder ID
		/// </summary>
		long BinderId { get; } 

		/// <summary>
		/// Abstract: 	gets the definition ID
		/// </summary>
		string DefinitionId { get; }

		/// <summary>
		/// Abstract:   gets the title
		/// </summary>
		string Title { get; } 

		/// <summary>
		/// Abstract:   returns the timestmap for this entry (created)
		/// </summary>
		ITimestamp Created { get; } 

		/// <summary>
		/// Abstract:   returns timestamp (lastmodified)
		/// </summary>
		ITimestamp Modified {  get; } 

		/// <summary>
		/// Abstract:   gets the folder path (folder entries only)
		/// </summary>
		string FolderPath  {  get; } 
    } 
    /// <summary>
    /// Abstract:   File search item - for searches on the file system only
    /// </summary>
    [ComVisible(true)]
    public interface ISearchFile : ISearchItem
    {
        /// <summary>
        /// Abstract:   get the UUID of the file
        /// </summary>
        string FileId { get; }

        /// <summary>
        /// Abstract:   get the file name
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Abstract:   get the title of the entry for the file login
        /// </summary>
        string EntryTitle { get; }
    }

	/// <summary>
	/// Abstract:	this interface defines a view of search results
	/// </summary>
	[ComVisible(true)] 
	public interface ISearchResults
	{
        /// <summary>
        /// Abstract:   number of total hits, not adjusted for depth.
        /// </summary>
        int Total { get; }

        /// <summary>
        /// Abstract:   number of total hits.
        /// </summary>
        int Count { get; }
		
        /// <summary>
        /// Abstract:   offset to get the entry of the hit at index.
        /// </summary>
        int Offset { get; }

        /// <summary>
        /// Abstract:   gets the item at index
        /// </summary>
        /// <param name="index">index to the hit array.</param>
        /// <returns>an ISearchItem</returns>
        ISearchItem Item(int index);

        /// <summary>
        /// Abstract:   As per bug 301976, in some cases, especially for searches in Net Folders, the raw count is best for upstream computations
        /// </summary>
        int RawCount { get; set; }
	}

	/// <summary>
	/// Abstract:   this interface defines the teaming object
	/// </summary>
	[ComVisible(true)]
	public interface IGWFilrFolderEntry
	{
		/// <summary>
		/// Abstract:	Retrieves the name of the user who created this entry.
		/// </summary>
		/// <returns>friendly name</returns>
		string CreatedBy();
    
		/// <summary>
		/// Abstract:   Gets the created date of this entry.
		/// </summary>
		/// <returns>a creation date as a string. Please localize</returns>
		string CreatedDate();

		/// <summary>
		/// Abstract:	Gets the name of the user who modified this entry.
		/// </summary>
		/// <returns>the modified by user</returns>
		string ModifiedBy();

		/// <summary>
		/// Abstract:	Gets the date this entry was last modified.
		/// </summary>
		/// <returns>the modified date. Please localize</returns>
		string ModifiedDate();

		/// <summary>
		/// Abstract:	Gets the url for this entry.
		/// </summary>
		/// <returns>a valid web url to this entry</returns>
		string GetPermalink();

		/// <summary>
		/// Abstract:   Gets the path to this folder - GroupWise specific
		/// </summary>
		/// <returns>path string representation</returns>
		string GetFolderPath();

		/// <summary>
		/// Abstract:	Gets the URL for the folder holding this entry
		/// </summary>
		/// <returns>url for the parent folder</returns>
		string GetFolderPermalink();

		/// <summary>
		/// Abstract:   Gets the name of the folder containing this item
		/// </summary>
		/// <returns> String representation</returns>
		string GetFolderName();

		/// <summary>
		/// Abstract:   Gets the comments for this entry in this folder
		/// </summary>
		/// <returns>an IEnumerable or IVibeComment</returns>
		System.Collections.IEnumerable GetComments();
	}

	/// <summary>
	/// Abstract:    this interface defines a vibe comment... as defined in section 4.3 of GroupWise Mobility Service 1 - Strings.
	/// </summary>
	[ComVisible(true)]
	public interface IVibeComment
	{
		/// <summary>
		/// Abstract:   gets the comment body
		/// </summary>
		string Body { get; }

		/// <summary>
		/// Abstract:   gets the title/...
		/// </summary>
		string Title { get;  }

		/// <summary>
		/// Abstract:   gets the count...
		/// </summary>
		long CommentCount { get; }

		/// <summary>
		/// Abstract:   gets the id of the comment
		/// </summary>
		long Id { get; }

		/// <summary>
		/// Abstract:   gets the topic id
		/// </summary>
		long topicId { get; }

		/// <summary>
		/// Abstract:   returns the created by name as string.
		/// </summary>
		string GetCreator();

		/// <summary>
		/// Abstract:   gets the creation date
		/// </summary>
		string Create { get; }
	}

	/// <summary>
	/// Abstract:   this is the user object
	/// </summary>
	[ComVisible(true)]
	public interface IUserBrief
	{
		/// <summary>
		/// Abstract:   gets the users title
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Abstract:   gets the users email
		/// </summary>
		string Email { get; }

		/// <summary>
		/// Abstract:   do not use
		/// </summary>
		string email { get; }

		/// <summary>
		/// Abstract:   Gets the permlink URL to the user entry
		/// </summary>
		string PermaLink { get; }
	}

    /// <summary>
    /// Abstract:   This is a helper class to get into the enumerater thing.
    /// </summary>
    [ComVisible(true)] 
    internal interface IRange
    {
        /// <summary>
        /// Page is the only member. ComVisible(true) does not export an internal interface, because
        /// only public types go into the type library, so COM clients never see this one.
        /// </summary>
        int Page { get; }
    }

    /// <summary>
    /// Abstract:   A COM representation of zip file compression. 
    /// </summary>
    [ComVisible(true)]
    public interface IZipFileClass
    {
        /// <summary>
        /// Abstract:   Takes a directory and compresses it into a new zip archive with the path supplied.
        /// </summary>
        /// <param name="directory">the directory to zip.</param>
        /// <param name="outputfile">the name of the new archive output file.</param>
        /// <returns>success</returns>
        bool ZipDirectory(string directory, string outputfile);
    }

    /// <summary>
    /// Abstract:   A COM representation of HTML security helpers.
    /// </summary>
    [ComVisible(true)]
    public interface IHTMLSecurityClass
    {
        /// <summary>
        /// Abstract:   sanitizes the HTML supplied.
        /// </summary>
        /// <param name="HTML">the HTML to sanitize</param>
        /// <returns>the sanitized HTML</returns>
        string SanitizeHTML(string HTML);

        /// <summary>
        /// Abstract:   removes invisible text from the HTML supplied.
        /// </summary>
        /// <param name="HTML">the HTML to clean</param>
        /// <returns>the cleaned HTML</returns>
        string RemoveInvisibleText(string HTML);
    }

    /// <summary>
    /// Abstract:   A COM representation of stripping replies from HTML.
    /// </summary>
    [ComVisible(true)]
    public interface IHTMLStripReplies
    {
        /// <summary>
        /// Abstract:   strips the replies from the HTML supplied.
        /// </summary>
        /// <param name="HTML">the HTML to strip</param>
        /// <returns>the stripped HTML</returns>
        string HTMLStripReplies(string HTML);
    }

	//these are WebEx client components...
	/// <summary>
	/// Abstract:   This interface defines a WebEx Meeting Object
	/// </summary>
	[ComVisible(true)] 
	public interface IWebExMeetingEvent
	{
		/// <summary>
		/// Abstract:   the email addr of the host
		/// </summary>
		string HostEmail { get; set; }

		/// <summary>
		/// Abstract:   the start time of the meeting
		/// </summary>
		string Start { get; set; }

		/// <summary>
		/// Abstract:   the end time of the meeting
		/// </summary>
		string End { get; set; }

		/// <summary>
		/// Abstract:   the timeZone for the meeting start and end time
		/// </summary>
		string TimeZone { get; set; }

		/// <summary>
		/// Abstract:   the title of the meeting
		/// </summary>
		string title { get; set; } //title in webex terms

		/// <summary>
		/// Abstract:   the agenda for the meeting
		/// </summary>
		string Agenda { get; set; }

		/// <summary>
		/// Abstract:   the webex url where the meeting is located
		/// </summary>
		string WebLink { get; set; } //webLink in webex terms

		/// <summary>
		/// Abstract:   the teaming id
		/// </summary>
		string Id { get; set; }

		/// <summary>
		/// Abstract:   the webex meetingkey
		/// </summary>
		string PMRId { get; set; }

        /// <summary>
        /// Abstract:   the recurrance rule that is underlying this recurring meeting
        /// </summary>
        string WebExRecurringRule { get; set; }
        
        /// <summary>
		/// Abstract:   the meeting password
		/// </summary>
		string password { get; set; } //password in webex terms

		/// <summary>
		/// Abstract:   the meeting phone number, we don't really use this
		/// </summary>
		string PhoneNumbers { get; set; } //phoneNumbers in webex terms

        /// <summary>
        /// Abstract:   do we use the users personal room?
        /// </summary>
		bool WebExUsePersonalRoom { get; set; }

		/// <summary>
		/// Abstract:   the id of the template to use.
		/// </summary>
		string WebExTemplateId { get; set; }

		/// <summary>
		/// Abstract:   should we hide the password of this meeting with a "****"
		/// </summary>
		bool WebExHidePassword { get; set; }

		/// <summary>
		/// Abstract:   should we wait for the host
		/// </summary>
		bool WebExWaitLobby { get; set; }

		/// <summary>
		/// Abstract:   should we lock the meeting
		/// </summary>
		bool WebExLockMeeting { get; set; }

        /// <summary>
        /// Abstract:   lock the meeting for this many minutes after the host starts (-1 is at meeting end)
        /// </summary>
        long WebExLockMeetingMinutes { get; set; }

        /// <summary>
        /// Abstract:   should we allow users to join before the host
        /// </summary>
        bool WebExJoinBeforeHost { get; set; }

		/// <summary>
		/// Abstract:   if allow users to join before the host is selected, how early should we admit them in the meeting
		/// </summary>
		int WebExJoinBeforeHostMinutes { get; set; }

		/// <summary>
		/// Abstract:   should we join the audio and VOIP before the host is available?
		/// </summary>
		bool WebExConnectAudioBeforeHost { get; set; }

		/// <summary>
		/// Abstract:   allow user to unmute themselves
		/// </summary>
		bool WebExAllowUnmute { get; set; }

		/// <summary>
		/// Abstract:   should they join muted
		/// </summary>
		bool WebExJoinMuted { get; set; }

		/// <summary>
		/// Abstract:   should we start recording on meeting start
		/// </summary>
		bool WebExAutoRecording { get; set; }

        /// <summary>
		/// Abstract:   holding area for all attendees
		/// </summary>
		IWebExMeetingAttendees Invitees { get; set; }
        
        /// <summary>
        /// Abstract:   gets the filled in object to be set to on a setup of a call.
        /// </summary>
        /// <returns></returns>
		WebExMeeting Get();

		/// <summary>
		///  Fills the object out with a WebEx Meeting
		/// </summary>
		/// <param name="pMeeting">the result of the webex query</param>
		void Set(WebExMeeting pMeeting);

        /// <summary>
        /// Abstract:   fill the object with the personal preferences of the user
        /// </summary>
        /// <param name="pPreferences">the preferences</param>
        void Set(WebExPersonalPreferenceDetails pPreferences);

    }

    /// <summary>
    /// Abstract:   This interface describes a WebEx Meeting invitee
    /// </summary>
	[ComVisible(true)] 
	public interface IWebExInviteeObjectForCreateMeeting
	{
		/// <summary>
		/// Abstract:   gets or sets the invitee's email
		/// </summary>
		string Email { get; set; }

		/// <summary>
		/// Abstract:   gets or sets the invitee's printable display name
		/// </summary>
		string DisplayName { get; set; }

        /// <summary>
        /// Abstract:   is the invitee a cohost?
        /// </summary>
        bool CoHost { get; set; }

        /// <summary>
        /// Abstract:   Is the invitee a panelist?
        /// </summary>
        bool panelist { get; set; }
	}

	/// <summary>
	/// Abstract:   a collection of WebEx Invitees
	/// </summary>
	[ComVisible(true)] 
	public interface IWebExMeetingAttendees
	{
		/// <summary>
		/// Abstract:   adds a participant to an event.
		/// </summary>
		/// <param name="participant">a new invitee.</param>
		void Add(IWebExInviteeObjectForCreateMeeting participant);

		/// <summary>
		/// Creates an FilrCommon.WebExInviteeObjectForCreateMeeting - a magic number COM gets confused about when it sees a List<string> on an object.
		/// </summary>
		/// <returns>a nicely filled out attendees list</returns>
		List<WebExInviteeObjectForCreateMeeting> Attendees2WebEx();
	}


    /// <summary>
    /// Abstract:   This interface describes the WebEx client.
    /// </summary>
	[ComVisible(true)] 
	public interface IWebEx
	{
		/// <summary>
		/// Abstract:   connect to WebEx server.
		/// </summary>
		/// <param name="url">the URL of the server</param>
		/// <returns>success?</returns>
		uint Init(string url);

		/// <summary>
		/// Abstract:   auths the client against WebEx service.
		/// </summary>
		/// <param name="username">WebEx username</param>
		/// <param name="password">WebEx password</param>
		/// <param name="refreshToken">Refresh JWT that can be used for new login</param>
		/// <returns>success or error</returns>
		uint Login(string username, string password, ref string refreshToken);

		/// <summary>
		/// Abstract:   gets a list of all the meeting templates for a user.
		/// </summary>
		/// <param name="asError">any error encountered.</param>
		/// <returns>csv string with Ids;displayname pairs of user's templates</returns>
		string GetMeetingTemplateNames(ref string asError);

		/// <summary>
		/// Abstract:   gets a meeting template by id
		/// </summary>
		/// <param name="id">the id</param>
		/// <param name="asError">the error or null</param>
		/// <returns>the meeting object that was the template or service template probably</returns>
		IWebExMeetingEvent GetMeetingTemplate(string id, ref string asError);

        /// <summary>
        /// Abstract:   gets the users personal preferences
        /// </summary>
        /// <param name="asError">error string if any</param>
        /// <returns>NULL if error, otherwise the preferences</returns>
        IWebExMeetingEvent GetPersonalPreferences(ref string asError);

		/// <summary>
		/// Abstract:   Factory method to create a new meeting request.
		/// </summary>
		/// <returns>an IWebExMeetingEvent object.</returns>
		IWebExMeetingEvent CreateMeetingRequest();

		/// <summary>
		/// abstract:   Creates a new event in WebEx.
		/// </summary>
		/// <param name="meetingRequest">the filled in event to create</param>
		/// <param name="asError">a string for error reporting</param>
		/// <returns>the json representation of the result of scheduling the meeting</returns>
		IWebExMeetingEvent ScheduleWebExMeeting(IWebExMeetingEvent meetingRequest, ref string asError);

		/// <summary>
		/// Abstract:   Factory method to create a meeting participant.
		/// </summary>
		/// <returns>an IWebExInviteeObjectForCreateMeeting object.</returns>
		IWebExInviteeObjectForCreateMeeting CreateMeetingParticipant();

		/// <summary>
		/// Abstract:   adds a participant to an event.
		/// </summary>
		/// <param name="meetingRequest">the IWebExMeetingEvent that was created with the CreateMeetingRequest method.</param>
		/// <param name="attendee"></param>
		void AddMeetingParticipant(IWebExMeetingEvent meetingRequest, IWebExInviteeObjectForCreateMeeting attendee);

		/// <summary>
		/// Abstract:   Gets the meeting with the specified id and recurrence id
		/// </summary>
        /// <param name="meetingId">the id of the meeting</param>
        /// <param name="RecurrenceId">the recurrence id (may be null)</param>
		/// <param name="asError">the error string if we crashed and burned.</param>
		/// <returns>the webex meeting object</returns>
		IWebExMeetingEvent WebExGetMeeting(string meetingId, string RecurrenceId, ref string asError);

        /// <summary>
        /// Abstract:   Deletes the indicated webex meeting.
        /// </summary>
        /// <param name="meetingId">the id of the meeting</param>
        /// <param name="RecurrenceId">the id of the recurrence, can be null</param>
        /// <param name="asError">NULL on success, ref string on failure</param>
        void WebExDeleteMeeting(string meetingId, string RecurrenceId, ref string asError);

        /// <summary>
        /// Abstract:   Edits an existing WebEx meeting
        /// </summary>
        /// <param name="meetingId">the id of the meeting</param>
        /// <param name="meetingRequest">the updated meeting info</param>
        /// <param name="RecurrenceId">the recurrence ID (maybe be null)</param>
        /// <param name="asError">error description on failure</param>
        /// <returns>the webex meeting key (also known as teaming id)</returns>
        string WebExEditMeeting(string meetingId, IWebExMeetingEvent meetingRequest, string RecurrenceId, ref string asError);

        /// <summary>
        /// Abstract:   check to see if an email address is a valid WebEx user or not.
        /// </summary>
        /// <param name="user">the email to check</param>
        /// <param name="asError">and error string</param>
        /// <returns>true or false</returns>
        bool WebExIsValidUser(string user, ref string asError);

        /// <summary>
        /// Abstract:   update OAUTH parameters used to "get" the access/refresh tokens.
        /// </summary>
        /// <param name="asClientId">the OAUTH client id</param>
        /// <param name="asClientSecret">the OAUTH client secret.</param>
        void SetWebExOAUTHParameters(string asClientId, string asClientSecret); 

		/// <summary>
		/// Abstract:   url to the login/service combination
		/// </summary>
		string Url { get; }
	}

	/// <summary>
	/// Abstract:   WebEx specific Audience.
	/// </summary>
	[ComVisible(true)]
	public interface IWebExAudience
	{
		/// <summary>
		/// Abstract:   gets/sets the guid
		/// </summary>
		string guid { get; set; }

		/// <summary>
		/// Abstract:   gets/sets the name
		/// </summary>
		string Name { get; set; }
	}

	/// <summary>
	/// Abstract:   WebEx specific meeting person.
	/// </summary>
	[ComVisible(true)]
	public interface IWebExMeetingPerson
	{
		/// <summary>
		/// Abstract:   gets/sets the display name
		/// </summary>
		string displayName { get; set; }

		/// <summary>
		/// Abstract:   gets/sets the person id
		/// </summary>
		string personId { get; set; }

		/// <summary>
		/// Abstract:   gets/sets the email address
		/// </summary>
		string email { get; set; }
	}



	//Below here is the methods for the Microsoft Teams Integration					
	#region MicrosoftTeamsIntegration

	#region MicrosoftTeamsServices

	/// <summary>
    /// Abstract:   This interface describes the MSTeams
    /// </summary>
	[ComVisible(true)] 
	public interface IMSTeams
	{
		/// <summary>
		/// Abstract:   connect to MSTeams server.
		/// </summary>
		/// <param name="url">the URL of the server</param>
		/// <returns>success?</returns>
		uint Init(string url);

		/// <summary>
		/// Abstract:   auths the client against MSTeams service.
		/// </summary>
		/// <param name="username">email address</param>
		/// <param name="password">password</param>
		/// <param name="refreshToken">login refresh token</param>
		/// <returns>success or error</returns>
		uint Login(string username, string password, ref string refreshToken);

		/// <summary>
		/// Abstract:   Factory method to create a new meeting request.
		/// </summary>
		/// <returns>an IMSTeamsMeetingEvent object.</returns>
		IMSTeamsMeetingEvent CreateMeetingRequest();

        /// <summary>
        /// abstract:   Creates a new event in MSTeams.
        /// </summary>
        /// <param name="meetingRequest">the filled in event to create</param>
        /// <param name="asError">a string for error reporting</param>
        /// <returns>the result of scheduling the meeting</returns>
        IMSTeamsMeetingEvent ScheduleMSTeamsMeeting(IMSTeamsMeetingEvent meetingRequest, ref string asError);

        #region Online meetings


        /// <summary>
        /// Abstract:   Factory method to create a new onlineMeeting request.
        /// </summary>
        /// <returns>an IMSTeamsOnlineMeeting object.</returns>
        IMSTeamsOnlineMeeting CreateOnlineMeetingRequest();

		/// <summary>
		/// Abstract:   Factory method to create a new onlineMeeting participant object.
		/// </summary>
		/// <returns>an IMSTeamsMeetingParticipantInfo object.</returns>
		IMSTeamsMeetingParticipantInfo CreateMeetingParticipant();

        /// <summary>
        /// Abstract:   adds a participant to an event.
        /// </summary>
        /// <param name="meetingRequest">the IMSTeamsOnlineMeeting that was created with the CreateOnlineMeetingRequest method.</param>
        /// <param name="attendee">the IMSTeamsMeetingParticipantInfo object that was created with CreateMeetingParticipant</param>
        void AddMeetingParticipant(IMSTeamsOnlineMeeting meetingRequest, IMSTeamsMeetingParticipantInfo attendee, bool bIsOrganizer);

        /// <summary>
        /// abstract:   Creates a new event in MSTeams. An online meeting must be created, this will create the meeting in the team's calendar.
        /// </summary>
        /// <param name="meetingRequest">the filled in online meeting object to create</param>
        /// <param name="asError">a string for error reporting</param>
        /// <returns>the json representation of the result of scheduling the meeting, with no event</returns>
        IMSTeamsOnlineMeeting ScheduleMSTeamsOnlineMeeting(IMSTeamsOnlineMeeting meetingRequest, ref string asError);

        /// <summary>
		/// Abstract:   Deletes the indicated MSTeams meeting.
		/// 
		/// </summary>
		/// <param name="meetingId">the id of the meeting</param>
		/// <param name="asError">NULL on success, ref string on failure</param>
		void MSTeamsDeleteMeeting(string meetingId, ref string asError);

		/// <summary>
        /// Abstract:   Edits an existing MSTeams meeting
        /// </summary>
        /// <param name="meetingId">the id of the meeting</param>
        /// <param name="meetingRequest">the updated meeting info</param>
        /// <param name="asError">error description on failure</param>
		void MSTeamsEditOnlineMeeting(string meetingId, IMSTeamsOnlineMeeting meetingRequest, ref string asError);

        /// <summary>
        /// Abstract:   Gets the meeting with the specified id
        /// </summary>
        /// <param name="meetingId">the id of the meeting</param>
        /// <param name="asError">the error string if we crashed and burned.</param>
        /// <returns>the teams meeting object</returns>
        IMSTeamsOnlineMeeting MSTeamsGetOnlineMeeting(string meetingId, ref string asError);
		#endregion


		#region MSTeams ONLINE meeting settings
		/// <summary>
		/// Creates an uninitialized settings object for use with online meetings
		/// </summary>
		/// <returns>empty settings object</returns>
		ILocalMSTeamsOnlineMeetingSettings MSTeamsGetlMSTeamsOnlineMeetingSettingsObj();

		/// <summary>
		/// Get the user's default online meeting settings
		/// </summary>
		/// <param name="SavedSettings">previously saved settings to use</param>
		/// <param name="asError">if null, the result shoud be valid - otherwise trouble has happened</param>
		/// <returns>the default settings for a user as known to groupwise</returns>
		ILocalMSTeamsOnlineMeetingSettings MSTeamsGetDefaultSettings(ILocalMSTeamsOnlineMeetingSettings SavedSettings, ref string asError);
		
		/// <summary>
		/// Determine whether the authenticated user can schedule a meeting on behalf of the specified organizer. This mehod is useful in scenarios where the caller gets the organizer to schedule a meeting on behalf of from user input.
		/// </summary>
		/// <param name="asProxyUser">the user to proxy for</param>
		/// <param name="asError">error message upon failure</param>
		/// <returns>True if the authenticated user can schedule; otherwise, false. False may indicate a May indicate an error, for example, if the proxy user is not valid.</returns>
		bool MSTeamsCanScheduleMeetingFor(string asProxyUser, ref string asError);

		/// <summary>
		/// Retrieve a list of user identities that the authenticated user can schedule a meeting on behalf of. This method is useful in scenarios where schedulers have the flexibility to schedule a meeting on behalf of multiple users. The caller can call this method to get the list of users the authenticated user can schedule as, if any.
		/// </summary>
		/// <param name="i">index of the proxy user (int...)</param>
		/// <param name="asError">if not null, the call crashed and burned</param>
		/// <returns>a string representation of the proxy user's id</returns>
		string MSTeamsGetUserScheduler(int i, ref string asError);

		/// <summary>
		/// Get the count of user schedulers for the authenticated user.
		/// </summary>
		/// <param name="asError"></param>
		/// <returns>the number of users the authenticated user can schedule for, 0 on error</returns>
		int MSTeamsGetUserSchedulerCount(ref string asError);
		#endregion

		/// <summary>
		/// Set the OAUTH parameters to be used when getting a token to a given tenancy
		/// </summary>
		/// <param name="asClientTenancy">the Active Directory tenancy GUID</param>
		/// <param name="asClientId">the OAUTH client id</param>
		/// <param name="asClientSecret">the OAUTH client secret</param>
		void SetMSTeamsOAUTHParameters(string asClientTenancy, string asClientId, string asClientSecret); 

		/// <summary>
		/// Abstract:   url to the login/service combination
		/// </summary>
		string Url { get; }
	}

	/// <summary>
	/// Abstract:   local settings for MSTeams online meetings, with a lock flag per setting
	/// </summary>
	[ComVisible(true)]
	public interface ILocalMSTeamsOnlineMeetingSettings
	{
		/// <summary>
		/// Each of the six settings has a flag with the same name plus the suffix Locked. The flags
		/// are not in the same order as the settings (the last two are swapped), so pair them by
		/// name, not by position.
		/// </summary>
		bool AllowAttendeeToEnableMic { get; set; }
		bool AllowAttendeeToEnableCamera { get; set; }
		bool RecordAutomatically { get; set; }
		bool IsPasscodeRequired { get; set; }
		bool AllowParticipantsToChangeName { get; set; }
		/// <summary>
		/// lobbyBypassScope is an enum, which COM sees as its underlying integer value. Renumbering
		/// its members changes what values already held by a client mean.
		/// </summary>
		lobbyBypassScope LobbyBypassSettingsScope { get; set; }
		/// <summary>
		/// Only the naming ties a Locked flag to its setting. Nothing in the type stops a flag from
		/// being set while its setting is left unchanged.
		/// </summary>
		bool AllowAttendeeToEnableMicLocked { get; set; }
		bool AllowAttendeeToEnableCameraLocked { get; set; }
		bool RecordAutomaticallyLocked { get; set; }
		bool IsPasscodeRequiredLocked { get; set; }
		bool LobbyBypassSettingsScopeLocked { get; set; }
		bool AllowParticipantsToChangeNameLocked { get; set; }
	}


	#endregion

	#region Wrappers for enumerators and objects
	/// <summary>
	/// Abstract:   wrapper for lists for MSTeams identities.
	/// </summary>
	[ComVisible(true)] 
	public interface IListMSTeamsMeetingParticipantInfoClass
	{
		/// <summary>
		/// Abstract:   Add an item to the list
		/// </summary>
		/// <param name="participant">the item to add</param>
		void Add(MSTeamsMeetingParticipantInfo participant);

		/// <summary>
		/// Abstract:   gets an item at a specified index
		/// </summary>
		/// <param name="i">the index</param>
		/// <returns>the participnat</returns>
		MSTeamsMeetingParticipantInfo Get(int i);

		/// <summary>
		/// Abstract:   gets the count
		/// </summary>
		/// <returns>the count of items in the list</returns>
		int Count();

		/// <summary>
		/// Abstract:   clears out the list
		/// </summary>
		void Clear();

		/// <summary>
		/// Abstract:   set a list
		/// </summary>
		/// <param name="list">a new list to set the object</param>
		void Set(List<MSTeamsMeetingParticipantInfo> list);

		/// <summary>
		/// Abstract:   Gets the current list
		/// </summary>
		/// <returns>the current list</returns>
		List<MSTeamsMeetingParticipantInfo> Get();
	}

	/// <summary>
	/// Abstract:   wrapper for lists of strings
	/// </summary>
	[ComVisible(true)] 
	public interface IListStringClass
	{
		/// <summary>
		/// Abstract:   Add an item to the list
		/// </summary>
		/// <param name="s">the item to add</param>
		void Add(string s);

		/// <summary>
		/// Abstract:   gets an item at a specified index
		/// </summary>
		/// <param name="i">the index</param>
		/// <returns>the string</returns>
		string Get(int i);

		/// <summary>
		/// Abstract:   gets the count
		/// </summary>
		/// <returns>the count of items in the list</returns>
		int Count();

		/// <summary>
		/// Abstract:   clears out the list
		/// </summary>
		void Clear();

		/// <summary>
		/// Abstract:   set a list
		/// </summary>
		/// <param name="list">a new list to set the object</param>
		void Set(List<string> list);

		/// <summary>
		/// Abstract:   Gets the current list
		/// </summary>
		/// <returns>the current list</returns>
		List<string> Get();
	}

	/// <summary>
	/// Abstract:   wrapper for lists for WebEx invitees
	/// </summary>
	[ComVisible(true)] 
	public interface IListWebExInviteeObjectForCreateMeetingClass
	{
		/// <summary>
		/// Abstract:   Add an item to the list
		/// </summary>
		/// <param name="participant">the item to add</param>
		void Add(IWebExInviteeObjectForCreateMeeting participant);

		/// <summary>
		/// Abstract:   gets an item at a specified index
		/// </summary>
		/// <param name="i">the index</param>
		/// <returns>the participnat</returns>
		IWebExInviteeObjectForCreateMeeting Get(int i);

		/// <summary>
		/// Abstract:   gets the count
		/// </summary>
		/// <returns>the count of items in the list</returns>
		int Count();

		/// <summary>
		/// Abstract:   clears out the list
		/// </summary>
		void Clear();

		/// <summary>
		/// Abstract:   set a list
		/// </summary>
		/// <param name="list">a new list to set the object</param>
		void Set(List<WebExInviteeObjectForCreateMeeting> list);

		/// <summary>
		/// Abstract:   Gets the current list
		/// </summary>
		/// <returns>the current list</returns>
		List<WebExInviteeObjectForCreateMeeting> Get();
	}

	/// <summary>
	/// Abstract:   wrapper for lists for MSTeams invitees
	/// </summary>
	[ComVisible(true)] 
	public interface IListMSTeamsMeetingEventAttendeeClass
	{
		/// <summary>
		/// Abstract:   Add an item to the list
		/// </summary>
		/// <param name="s">the item to add</param>
		void Add(IMSTeamsMeetingEventAttendee s);

		/// <summary>
		/// Abstract:   gets an item at a specified index
		/// </summary>
		/// <param name="i">the index</param>
		/// <returns>the participnat</returns>
		IMSTeamsMeetingEventAttendee Get(int i);

		/// <summary>
		/// Abstract:   gets the count
		/// </summary>
		/// <returns>the count of items in the list</returns>
		int Count();

		/// <summary>
		/// Abstract:   clears out the list
		/// </summary>
		void Clear();

		/// <summary>
		/// Abstract:   set a list
		/// </summary>
		/// <param name="list">a new list to set the object</param>
		void Set(List<MSTeamsMeetingEventAttendee> list);

		/// <summary>
		/// Abstract:   Gets the current list
		/// </summary>
		/// <returns>the current list</returns>
		List<MSTeamsMeetingEventAttendee> Get();
	}
	#endregion

	#region MicrosoftTeams meeting event and online meeting

	/// <summary>
	/// Abstract:   This interface defines a MSTeams Meeting Event Object
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEvent
	{
		string Subject { get; set; }
		IMSTeamsMeetingEventItemBody Body { get; set; }
		string BodyPreview { get; set; }

		/// <summary>
		/// Categories is typed as the ListStringClass class rather than an interface, so an object
		/// assigned to it must be that class or derive from it.
		/// </summary>
		ListStringClass Categories { get; set; }

		string ChangeKey { get; set; }

		/// <summary>
		/// Created and modified times are strings and nothing here parses them, so a client sees
		/// whatever text was stored.
		/// </summary>
		string CreatedDateTime { get; set; }
		string LastModifiedDateTime { get; set; }
		/// <summary>
		/// Start and End each pair a date-time string with a TimeZone string. AddStartTime and
		/// AddEndTime take xsd:dateTime strings for the same purpose.
		/// </summary>
		IMSTeamsMeetingEventTime Start { get; set; }
		IMSTeamsMeetingEventTime End { get; set; }
		/// <summary>
		/// Location holds one place and Locations holds a list of strings. They are separate
		/// members, and neither is derived from the other here.
		/// </summary>
		MSTeamsMeetingEventLocation Location { get; set; }
		ListStringClass Locations { get; set; }
		/// <summary>
		/// Attendees is replaced as a whole list. AddAttendeeEmailAddressDisplayName adds one entry
		/// built from an email and a display name.
		/// </summary>
		List<MSTeamsMeetingEventAttendee> Attendees { get; set; }


		/// <summary>
		/// Abstract:   new time proposals allowed?...
		/// </summary>
		bool AllowNewTimeProposals { get; set; }



		/// <summary>
		/// Abstract:   has attachemnts...
		/// </summary>
		bool HasAttachments { get; set; }

		/// <summary>
		/// Abstract:   hide attendees?...
		/// </summary>
		bool HideAttendees { get; set; }

		/// <summary>
		/// Abstract:   is an online meeting? (they all are...)
		/// </summary>
		bool IsOnlineMeeting { get; set; }

		/// <summary>
		/// Abstract:   is all day?
		/// </summary>
		bool IsAllDay { get; set; }

		/// <summary>
		/// Abstract:   is cancelled?
		/// </summary>
		[DataMember(Name = "isCancelled")]
		bool IsCancelled { get; set; }

		/// <summary>
		/// Abstract:   is draft?
		/// </summary>
		bool IsDraft { get; set; }

		/// <summary>
		/// Abstract:   is organizer?
		/// </summary>
		bool IsOrganizer { get; set; }

		/// <summary>
		/// Abstract:   is reminder on?
		/// </summary>
		bool IsReminderOn { get; set; }

		/// <summary>
		/// Abstract:   set this to Microsoft.SkypeForBusiness if you would like the meeting to be published as a SkypeBusiness Meeting, else leave it blank.
		/// </summary>
		string OnlineMeetingProvider { get; set; }

		/// <summary>
		/// Abstract:   onlinemeetingurl...
		/// </summary>
		string OnlineMeetingUrl { get; set; }

		/// <summary>
		/// Abstract:   organizer...
		/// </summary>
		MSTeamsMeetingEventOnlineMeetingRecipient Organizer { get; set; }

		/// <summary>
		/// Abstract:   is a UUID for the meeting across all calendaring systems
		/// </summary>
		string ICalUId { get; set; }

		/// <summary>
		/// Abstract:   is a unique id for the meeting
		/// </summary>
		string Id { get; set; }

		/// <summary>
		/// Abstract:   meeting importance - SET to "standard"
		/// </summary>
		string Importance { get; set; }

		/// <summary>
		/// Abstract:   online meeting info
		/// </summary>
		MSTeamsMeetingEventOnlineMeetingInfo OnlineMeeting { get; set; }

		/// <summary>
		/// Abstract:   original start timezone
		/// </summary>
		string OriginalStartTimeZone { get; set; }

		/// <summary>
		/// Abstract:   original end timezone
		/// </summary>
		string OriginalEndTimeZone { get; set; }

		/// <summary>
		/// Abstract:   original start as xsd:DATETIME
		/// </summary>
		string OriginalStart { get; set; }

		/// <summary>
		/// Abstract:   recurrence for a recurring meeting, null otherwise
		/// </summary>
		IMSTeamsMeetingEventPatternedRecurrence Recurrence { get; set; }

		/// <summary>
		/// Abstract:   how many minutes before to remind the user about the meeting
		/// </summary>
		int ReminderMinutesBeforeStart { get; set; }

		/// <summary>
		/// Abstract:   response requested for the meeting
		/// </summary>
		bool ResponseRequested { get; set; }

		/// <summary>
		/// Abstract:   response status of the mmeting
		/// </summary>
		MSTeamsMeetingEventResponseStatusImpl Status { get; set; }

        /// <summary>
        /// Abstract:   sensitivity of the meeting
        /// </summary>
        string Sensitivity { get; set; }

		/// <summary>
		/// Abstract:   if this was a recurring meeting, the master series id
		/// </summary>
		string SeriesMasterId { get; set; }

		/// <summary>
		/// Abstract:   show as in outlook.
		/// </summary>
		string ShowAs { get; set; }

		/// <summary>
		/// TransactionId, Type and WebLink are plain strings that get no parsing or checks at this
		/// interface.
		/// </summary>
		string TransactionId { get; set; }

		/// <summary>
		/// This Type is a free string, unrelated to the recurrenceRangeType and
		/// recurrencePatternType enums used under Recurrence.
		/// </summary>
		string Type { get; set; }

		string WebLink { get; set; }


		/// <summary>
		/// Abstract:   adds a new attendee to the system
		/// </summary>
		/// <param name="Email">the email</param>
		/// <param name="DisplayName">the display name</param>
		void AddAttendeeEmailAddressDisplayName(string Email, string DisplayName); 

		/// <summary>
		/// Abstract:   sets the organizer email address and display name
		/// </summary>
		/// <param name="Email">the organizer's email address</param>
		/// <param name="DisplayName">the organizer's display name</param>
		void AddOrganizerEmailAddressDisplayName(string Email, string DisplayName);

		/// <summary>
		/// Abstract:   Gets the organizer email address and display name values...
		/// </summary>
		/// <param name="Email">reference string for the result</param>
		/// <param name="DisplayName">reference string for the result</param>
		void GetOrganizerEmailAddressDisplayName(ref string Email, ref string DisplayName);

		/// <summary>
		/// Abstract:   add a start time - I know, minial...
		/// </summary>
		/// <param name="dtTime">the xsd:dateTime format for the string</param>
		void AddStartTime(string dtTime);

		/// <summary>
		/// Abstract:   add an end time - I know, minimal...
		/// </summary>
		/// <param name="dtTime">the xsd:dateTime format for the string</param>
		void AddEndTime(string dtTime);

		/// <summary>
		/// Abstract:   add a plain text body - I know, minimal...
		/// </summary>
		/// <param name="TextBody"></param>
		void AddPlainBody(string TextBody);

		/// <summary>
		/// Abstract:   to schedule a meeting with a team, you must supply an online meeting, which returns a join URL. This method facilitates the process
		/// </summary>
		/// <returns>the join url</returns>
		string GetJoinUrl();
	}

	/// <summary>
	/// Abstract:   A class for MSTeams Meeting Info.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsOnlineMeeting
	{
        /// <summary>
		/// Abstract:   who is allowed to present in this meeting?
        /// 
		/// </summary>
		string AllowedPresenters { get; set; }

		/// <summary>
		/// Abstract:   are attendees allowed to enable Camera?
		/// </summary>
		bool AllowAttendeeToEnableCamera { get; set; }

		/// <summary>
		/// Abstract:   are attendees allowed to enable Mic?
		/// </summary>
		bool AllowAttendeeToEnableMic { get; set; }

		/// <summary>
		/// Abstract:   can attendees change names?
		/// </summary>
		bool AllowParticipantsToChangeName { get; set; }

		/// <summary>
		/// Abstract:   is meeting chat allowed?
		/// </summary>
		string AllowMeetingChat { get; set; }

		/// <summary>
		/// Abstract:   are reactions allowed in chat?
		/// </summary>
		bool AllowTeamworkReactions { get; set; }

		/// <summary>
		/// Abstract:   Gets the attendees report for this meeting. Returns null for online meeting. Only returns value for calendar event.
		/// </summary>
		System.IO.Stream AttendeeReport { get; set; }

		/// <summary>
		/// Abstract:   Gets the audio conference dialin info. Returns null for orignal online meetings not associated with a calendar event.
		/// </summary>
		IMSTeamsAudioConferencing AudioConferencing { get; set; }

		/// <summary>
		/// Abstract:   Gets the broadcast setting object. Returns null for orignal online meetings not associated with a calendar event.
		/// </summary>
		IMSTeamsBroadcastMeetingSettings BroadcastSettings { get; set; }

        /// <summary>
        /// ///Get info about the conversation thread created for the meeting.
        /// </summary>
        MSTeamsChatInfo ChatInfo { get; set; }

		/// <summary>
		/// Abstract:   What is the creation date?
		/// </summary>
		string CreationDateTime { get; set; }

		/// <summary>
		/// Abstract:   What is the end dateTime
		/// </summary>
		string EndDateTime { get; set; }

		/// <summary>
		/// Abstract:   Gets the skype meeting video teleconference id.
		/// </summary>
		string Id { get; set; }

		/// <summary>
		/// Abstract:   is this a broacast meeting?
		/// </summary>
		bool IsBroadcast { get; set; }

		/// <summary>
		/// Abstract:   should we just announce the entry/exit of the users
		/// </summary>
		bool isEntryExitAnnounced { get; set; }

		/// <summary>
		/// Abstract:   Gets the meeting join information in HTML format. Returns null for calendar event.
		/// </summary>
		MSTeamsMeetingEventItemBody JoinInformation { get; set; }

		/// <summary>
		/// Abstract:   Gets the join URL. This property cannot be updated.
		/// </summary>
		string JoinWebUrl { get; set; }

		/// <summary>
		/// Abstract:   Gets the lobby bypass settings for this meeting. Returns null for calendar event.
		/// </summary>
		MSTeamsLobbyBypassSettings LobbyBypassSettings { get; set; }

		/// <summary>
		/// Abstract:   attendees for the meeting
		/// </summary>
		MSTeamsMeetingParticipants Participants { get; set; }

		/// <summary>
		/// Abstract:   for public join, requires passcode
		/// </summary>
		bool JoinMeetingIdSettingsIsPasscodeRequired { get; set; }

		/// <summary>
		/// Abstract:   the public join id
		/// </summary>
		string JoinMeetingIdSettingsJoinMeetingId { get; set; }

		/// <summary>
		/// Abstract:   the public join passcode
		/// </summary>
		string JoinMeetingIdSettingsPasscode { get; set; }

		/// <summary>
		/// Abstract:   Who can bypass the lobby ? For example, they can start the meetings or join directly... pstn...invited people, ..online users, etc.
		/// </summary>
		lobbyBypassScope LobbyBypassSettingsScope { get; set; }

        /// <summary>
        /// Abstract:   record this meeting automatically?
        /// </summary>
        bool RecordAutomatically { get; set; }

        /// <summary>
        /// Abstract:   starttime of the meeting...
        /// </summary>
        string StartDateTime { get; set; }

        /// <summary>
        /// Abstract:   Meeting subject
        /// </summary>
        string Subject { get; set; }

		/// <summary>
		/// Abstract:   the skype id for the meeting
		/// </summary>
		string VideoTeleconferenceId { get; set; }

        /// <summary>
        /// Abstract:   allows for copying of the contents of the object to another, useful for testing...
        /// </summary>
        /// <param name="from">an echisting FilrCommon object to build from</param>
        void Set(MSTeamsOnlineMeeting from);

        /// <summary>
        /// Abstract:   allows one to preset the content before a call to create an onlinemeeting...
        /// </summary>
        /// <returns>a prefilled in object based on what has been set already...</returns>
		MSTeamsOnlineMeeting Get();

        /// <summary>
        /// Abstract:   the phone numbers for audio conference as text...
        /// </summary>
        string PhoneNumbers { get; set; }

		/// <summary>
		/// Abstract:   the audio conference ID for joining (except video ID, maybe no?)
		/// </summary>
		string PhoneConferenceId { get; set; }
	}
	 

	//sub members of the online meeting... mostly to get complex COM structures correct...
	/// <summary>
	/// Abstract:   AudioConferencing options for an online MSTeams meeting AFTER the meeting has been created. IN PREVIEW
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsAudioConferencing
	{
		/// <summary>
		/// Abstract:   Gets the conference Id.
		/// </summary>
		string ConferenceId { get; set; }

		/// <summary>
		/// Abstract:   Gets the dialin URL.
		/// </summary>
		string DialinUrl { get; set; }

		/// <summary>
		/// Abstract:   Gets the toll free numbers to dial for this meeting.
		/// </summary>
		List<string> TollFreeNumbers { get; set; }

		/// <summary>
		/// Abstract:   Gets the toll numbers to dial for this meeting.
		/// </summary>
		List<string> TollNumbers { get; set; }
	}

	/// <summary>
	/// Abstract:   Specifies the settings for broadcast meeting caption.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsBroadcastMeetingCaptionSettings
	{
		/// <summary>
		/// Abstract:   Captions enabled?
		/// </summary>
		bool IsCaptionEnabled { get; set; }

		/// <summary>
		/// Abstract:   The spoken language code. Refer to microsoft docs for format...
		/// </summary>
		string SpokenLanguage { get; set; }

		/// <summary>
		/// Abstract:   Chosen translations supported
		/// </summary>
		ListStringClass TranslationLanguages { get; set; }
	}

	/// <summary>
	/// Abstract:   Specifies the settings for the broadcast options
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsBroadcastMeetingSettings
	{
		/// <summary>
		/// Abstract:   the allowed audience can be everyone...
		/// </summary>
		string AllowedAudience { get; set; }

		/// <summary>
		/// Abstract:   the captions object...
		/// </summary>
		MSTeamsBroadcastMeetingCaptionSettings Captions { get; set; }

		/// <summary>
		/// Abstract:   is recording enabled?
		/// </summary>
		bool IsRecordingEnabled { get; set; }

		/// <summary>
		/// Abstract:   is attendee report enabled?
		/// </summary>
		bool IsAttendeeReportEnabled { get; set; }

        /// <summary>
        ///  is QA enabled?
        /// </summary>
        bool IsQuestionAndAnswerEnabled { get; set; }

		/// <summary>
		/// Abstract:   is VOD enabled?
		/// </summary>
		bool IsVideoOnDemandEnabled { get; set; }
	}

    /// <summary>
    /// Abstract:   FilrCommon ChatInfo object conversation thread created for the meeting.
    /// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsChatInfo
	{
        /// <summary>
        /// Abstract:    messageId of the message containing the chat info...
        /// </summary>
        string MessageId { get; set; }
		
		/// <summary>
		/// Abstract:    replyChainMessageId of the message containing the chat info...
		/// </summary>
		string ReplyChainMessageId { get; set; }
		
		/// <summary>
		/// Abstract:    threadID of the thread...
		/// </summary>
		string ThreadId { get; set; }
	}

	/// <summary>
	/// Abstract:   Lobby bypass settings for online meeting
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsLobbyBypassSettings
	{
		/// <summary>
		/// Abstract:   Who is bypassing the lobby, 
		/// Possible values are: unknown, everyone, organizer, invitedUsers, invitedUsersAndOnlineWebUsers.
		/// Note: This property is in preview.  May be inaccurate by design
		/// </summary>
		string Scope { get; set; }

		/// <summary>
		/// Abstract:   is dial in bypass within the lobby enabled?
		/// </summary>
		bool IsDialInBypassEnabled { get; set; }
	}

	/// <summary>
	/// Abstract:   COM object for attendees and organizer in MIcrosoft Teams meeting
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingParticipants
	{
		/// <summary>
		/// Abstract:   get/set attendees
		/// </summary>
		IListMSTeamsMeetingParticipantInfoClass Attendees { get; set; }

		/// <summary>
		/// Abstract:   get/set organizer
		/// </summary>
		IMSTeamsMeetingParticipantInfo Organizer { get; set; }
	}

	/// <summary>
	/// Abstract:   COM wrapper for identity
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingParticipantInfo
	{
		/// <summary>
		/// Abstract:   COM wrapper for identity set
		/// </summary>
		IMSTeamsIdentitySet Identity { get; set; }

		/// <summary>
		/// Abstract:   upn
		/// </summary>
		string Upn { get; set; }

		/// <summary>
		/// Abstract:   role of the attendee
		/// </summary>
		string Role { get; set; }
	}

	

	/// <summary>
	/// Abstract:   this is a com object for identity sets.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsIdentitySet
	{
		/// <summary>
		/// Abstract:   get/set application
		/// </summary>
		IMSTeamsIdentity Application { get; set; }

		/// <summary>
		/// Abstract:   get/set device
		/// </summary>
		IMSTeamsIdentity Device { get; set; }

		/// <summary>
		/// Abstract:   get/set user
		/// </summary>
		IMSTeamsIdentity User { get; set; }

		/// <summary>
		/// Abstract:   set an entire copy...
		/// </summary>
		/// <param name="ids">the filled in id</param>
		void Set(MSTeamsIdentitySet ids);

		/// <summary>
		/// Abstract:   get the copy...
		/// </summary>
		/// <returns>the filled in id</returns>
		MSTeamsIdentitySet Get();
	}

	/// <summary>
	/// Abstract:   this is a com wrapper object for identity
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsIdentity
	{
		/// <summary>
		/// Abstract:   get/set name
		/// </summary>
		string DisplayName { get; set; }

		/// <summary>
		/// Abstract:   get/set id
		/// </summary>
		string Id { get; set; }

		/// <summary>
		/// Abstract:   Set identity
		/// </summary>
		/// <param name="id">the identity</param>
		void Set(MSTeamsIdentity id);

		/// <summary>
		/// Abstract:   get identity
		/// </summary>
		/// <returns>the identity</returns>
		MSTeamsIdentity Get();
	}

	/// <summary>
	/// Abstract:   this is a com compliant container for local meeting event attendee name and address object.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventAttendeeNameAddress
	{
		/// <summary>
		///  gets/sets
		/// </summary>
		string Address { get; set; }

		/// <summary>
		///  gets/sets
		/// </summary>
		string DisplayName { get; set; }
	}

	/// <summary>
	/// Abstract:   COM compliant class for Meeting Event Attendee object.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventAttendee
	{
		/// <summary>
		///  gets/sets
		/// </summary>
		IMSTeamsMeetingEventAttendeeNameAddress EmailAddress { get; set; }

		/// <summary>
		///  gets/sets
		/// </summary>
		string Type { get; set; }

		/// <summary>
		///  gets/sets
		/// </summary>
		JalvoNo.MSTeamsMeetingEventTimeSlot ProposedNewTime { get; set; }

		/// <summary>
		///  gets/sets
		/// </summary>
		IMSTeamsMeetingEventResponseStatus Status { get; set; }

		/// <summary>
		/// Abstract:   sets both the email and display name at the same time
		/// </summary>
		/// <param name="Email"></param>
		/// <param name="DisplayName"></param>
		void SetEmailAddressDisplayName(string Email, string DisplayName);
	}

    /// <summary>
    ///  Abstract:   COM compliant class for the body of a meeting you want to create
    /// </summary>
    [ComVisible(true)] 
	public interface IMSTeamsMeetingEventItemBody
	{
		/// <summary>
		///  Abstract:   gets/sets...
		/// </summary>
		string ContentType { get; set; }

		/// <summary>
		///  Abstract:   gets/sets...
		/// </summary>
		string Content { get; set; }
	}

	/// <summary>
	/// Abstract:   COM wrapper.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventOnlineMeetingInfo
	{
		/// <summary>
		/// Abstract:   Gets the Skype meeting audio conference ID.
		/// </summary>
		string ConferenceId { get; set; }

		/// <summary>
		/// Abstract:   join url
		/// </summary>
		string JoinUrl { get; set; }

		/// <summary>
		/// Abstract:   Gets the available local phone numbers for the Skype meeting.
		/// </summary>
		ListMSTeamsMeetingEventOnlineMeetingPhoneClass Phones { get; set; }

		/// <summary>
		/// Abstract:   Skype meeting quick dial.
		/// </summary>
		string QuickDial { get; set; }

		/// <summary>
		/// Abstract:   toll free numbers
		/// </summary>
		List<string> TollFreeNumbers { get; set; }

		/// <summary>
		/// Abstract:   toll numbers
		/// </summary>
		string TollNumber { get; set; }
	}

	/// <summary>
	/// Abstract:   COM wrapper to get around limited implementation of nullable<..>
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventPatternedRecurrence
	{
		/// <summary>
		/// Abstract:   recurrence pattern
		/// </summary>
		IMSTeamsMeetingEventRecurrencePattern Pattern { get; set; }

		/// <summary>
		/// Abstract:   recurrence range
		/// </summary>
		IMSTeamsMeetingEventRecurrenceRange Range { get; set; }

		/// <summary>
		/// Abstract:   number of occurrances
		/// </summary>
		int NumberOfOccurrences { get; set; }

		/// <summary>
		/// Abstract:   recurrence timezone
		/// </summary>
		string RecurrenceTimeZone { get; set; }

		/// <summary>
		/// Abstract:   recurrence range type
		/// </summary>
		recurrenceRangeType Type { get; set; }
	}

	/// <summary>
	/// Abstract:   COM wrapper
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventRecurrencePattern
	{
		/// <summary>
		/// Abstract:   day of month
		/// </summary>
		int DayOfMonth { get; set; }

		/// <summary>
		/// Abstract:   day of week bits
		/// </summary>
		dayOfWeekBits DaysOfWeek { get; set; }

        /// <summary>
        /// Abstract:    first day of the week
        /// </summary>
        dayOfWeek FirstDayOfWeek { get; set; }

        /// <summary>
        /// Abstract:   weekIndex
        /// </summary>
        weekIndex Index { get; set; }

        /// <summary>
        /// Abstract:   interval
        /// </summary>
        int Interval { get; set; }

        /// <summary>
        /// Abstract:   type
        /// </summary>
        recurrencePatternType Type { get; set; }
	}

	/// <summary>
	/// Abstract:   COM wrapper
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventRecurrenceRange
	{
		/// <summary>
		/// Abstract:   start date
		/// </summary>
		MSTeamsMeetingEventTimeImpl StartDate { get; set; }

		/// <summary>
		/// Abstract:   end date
		/// </summary>
		MSTeamsMeetingEventTimeImpl EndDate { get; set; }
	}

	/// <summary>
	/// Abstract:   COM object for request status.
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventResponseStatus
	{
		/// <summary>
		/// Abstract:   response
		/// </summary>
		string Response { get; set; }

		/// <summary>
		/// Abstract:   time
		/// </summary>
		string Time { get; set; }
	}

	/// <summary>
	/// Abstract:   COM object wrapper
	/// </summary>
	[ComVisible(true)] 
	public interface IMSTeamsMeetingEventTime
	{
		/// <summary>
		/// Abstract:   datetime
		/// </summary>
		string DateTime { get; set; }

		/// <summary>
		/// Abstract:   timezone
		/// </summary>
		string TimeZone { get; set; }
	}
	#endregion

	#endregion
}
