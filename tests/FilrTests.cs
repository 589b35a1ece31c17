/*
 * Drives the Teaming client end to end against the server at StandIns.FilrUrl, covering login and
 * policy values, browsing, folder creation, uploads with progress, listings, user lookup, search,
 * entry details, downloads, sharing, cancelling and mailed attachments. Each test gets an
 * initialised client from Login, which fails at once unless Init returns 0. Most tests work in a
 * folder whose name ends in six random hex digits, so repeated runs and separate tests never meet
 * on a name. Asynchronous uploads hand back an IFileProgress, and Wait polls it until it is done
 * before its result is read. The asserted titles, names and sizes rely on the accounts and data
 * the server holds.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using GroupWiseFilr;
using Xunit;

namespace Tests
{
    public class FilrTests
    {
        /// <summary>
        /// Creates a fresh Teaming and initialises it with the given account, so every caller
        /// receives a client that is already logged in. The other tests show what a failed Init
        /// returns: Teaming.ERROR_CREDENTIALS or ERROR_WEB_CONNECT.
        /// </summary>
        private static ITeaming Login(string user = "ann", string password = "ann-secret")
        {
            ITeaming teaming = new Teaming();
            Assert.Equal(0u, teaming.Init(StandIns.FilrUrl, user, password, true));
            return teaming;
        }

        /// <summary>
        /// Turns the non-generic collections the client returns into a typed array. Cast throws if
        /// an element is not a T, so a wrong element type fails the test instead of being skipped.
        /// Because the result is an array, a listing can be walked more than once.
        /// </summary>
        private static T[] All<T>(IEnumerable items)
        {
            return items.Cast<T>().ToArray();
        }

        /// <summary>
        /// Finds or creates the named folder through GetFolderIdOrCreate and insists on a positive
        /// id. It then loads the tree entry for that id, and the IFolder cast throws if the entry
        /// is some other kind.
        /// </summary>
        private static IFolder MyFilesFolder(ITeaming teaming, string name)
        {
            long id = teaming.GetFolderIdOrCreate(name);
            Assert.True(id > 0);
            return (IFolder)teaming.GetWorkspaceTreeEntry(id);
        }

        [Fact]
        public void F1_InitReadsTheUsersPolicyAndProxySettingsAreKept()
        {
            ITeaming teaming = new Teaming();
            // Proxy information counts as set even with the proxy off and host, user and password
            // empty. ClearProxyInformation undoes that, and both happen before Init.
            teaming.SetProxyInformation(false, "", "", "");
            Assert.True(teaming.IsProxyInformationSet());
            teaming.ClearProxyInformation();
            Assert.False(teaming.IsProxyInformationSet());
            // Once logged in, the quota, mail plugin flag, expiry days, download limit, public
            // sharing flag, attachment size and attachment policy all come from the server for
            // this account.
            Assert.Equal(0u, teaming.Init(StandIns.FilrUrl, "bob", "bob-secret", true));
            Assert.Equal("bob", teaming.UserName);
            Assert.Equal(1073741824, teaming.DiskSpaceQuota);
            Assert.True(teaming.IsEmailPluginEnabled);
            Assert.Equal(30, teaming.EmailDaysToExpire);
            Assert.Equal(10, teaming.EmailDownloadLimit);
            Assert.True(teaming.AllowPublicSharing);
            Assert.Equal(25, teaming.AttachmentSize);
            Assert.False(teaming.AttachmentPolicy);
            Uri uri = new Uri(StandIns.FilrUrl);
            Assert.Equal("\\\\127.0.0.1@" + uri.Port + "\\DavWWWRoot", teaming.GetWebDavBaseUNCPath());
        }

        [Fact]
        public void F1_WrongPasswordAndUnreachableServerGiveTheirErrorCodes()
        {
            // Each failure uses a new Teaming so the two attempts cannot affect each other. A
            // connection to port 1 on loopback is reported as ERROR_WEB_CONNECT rather than
            // thrown.
            Assert.Equal(Teaming.ERROR_CREDENTIALS, new Teaming().Init(StandIns.FilrUrl, "ann", "wrong", true));
            Assert.Equal(Teaming.ERROR_WEB_CONNECT, new Teaming().Init("http://127.0.0.1:1/ssf/ws/TeamingService", "ann", "x", true));
        }

        [Fact]
        public void F2_BrowseFoldersTeamsAndWorkspaces()
        {
            ITeaming teaming = Login();
            // Net folders, teams, favourites and workspace titles are fixed server data for the
            // default account, and members are asserted in the order shown.
            Assert.Equal(new[] { "Shared Projects" }, All<ITreeEntry>(teaming.GetMyNetFolders()).Select(f => f.Title));
            ITeam team = All<ITeam>(teaming.GetMyTeams()).Single();
            Assert.Equal("Project Falcon", team.Title);
            Assert.Equal(new[] { "Ann Lee", "Bob Stone" }, All<IUserBrief>(team.GetMembers()).Select(m => m.Title));
            IWorkspace workspace = team.GetWorkspace();
            Assert.True(((ITreeEntry)workspace).HasChildren);
            Assert.Contains("Plans", All<ITreeEntry>(((ITreeEntry)workspace).GetChildren()).Select(c => c.Title));
            Assert.Equal(new[] { "Project Falcon" }, All<ITreeEntry>(teaming.GetMyFavorites()).Select(f => f.Title));
            IUser me = teaming.GetUserByName("ann");
            // A user's workspace title puts the login name in parentheses after the full name.
            Assert.Equal("Ann Lee (ann)", ((ITreeEntry)me.GetWorkspace()).Title);
            // A plain My Files folder returns an empty member list, not null, since Cast on null
            // would throw.
            Assert.Empty(All<IUserBrief>(((ITreeEntry)MyFilesFolder(teaming, "Plain")).GetTeamMembers()));
        }

        [Fact]
        public void F11_FoldersAreCreatedAndFoundByName()
        {
            ITeaming teaming = Login();
            // The GUID suffix makes the name new on every run, so this first call has to create
            // the folder.
            string name = "Reports " + Guid.NewGuid().ToString("N").Substring(0, 6);
            long id = teaming.GetFolderIdOrCreate(name);
            Assert.True(id > 0);
            // A second call with the same name returns the same id instead of making a duplicate.
            Assert.Equal(id, teaming.GetFolderIdOrCreate(name));
            Assert.Contains(name, All<ITreeEntry>(teaming.GetMyFilesFolders()).Select(f => f.Title));
            long sub = teaming.CreateFolder(id, "2026");
            // With 1 as the second argument, the tree under the new folder lists only the
            // subfolder just created.
            Assert.Equal(new[] { "2026" }, All<ITreeEntry>(teaming.GetWorkspaceTree(id, 1)).Select(f => f.Title));
            // The entry is cast to the concrete Folder in order to call AddChildFileFolder, which
            // creates Q1 inside the 2026 folder.
            IFolder child = ((Folder)teaming.GetWorkspaceTreeEntry(sub)).AddChildFileFolder("Q1");
            Assert.Equal("Q1", ((ITreeEntry)child).Title);
            IWorkspace team = All<ITeam>(teaming.GetMyTeams()).Single().GetWorkspace();
            IFolder minutes = team.AddChildFileFolder("Minutes " + name);
            Assert.Contains("Minutes " + name, All<ITreeEntry>(((ITreeEntry)team).GetChildren()).Select(c => c.Title));
            // A name with a leading slash gives -5 rather than a positive id, so callers cannot
            // assume every result is a created folder.
            Assert.Equal(-5, teaming.GetFolderIdOrCreate("/mail_attachments"));
            // Read back with true, the HTML description must match exactly, including the escaped
            // quotes, the style attribute and the embedded newline.
            FolderEntry egret = ((IFolder)teaming.GetWorkspaceTreeEntry(id)).AddFolderEntry("Egret roost", "<p style=\"color:green\">seen\nat dusk</p>", true);
            Assert.Equal("<p style=\"color:green\">seen\nat dusk</p>", teaming.GetDescription(egret.Id, true));
            // UpdateDescription replaces the text rather than appending to it; the read-back holds
            // only the new sentence and its link.
            Assert.True(egret.UpdateDescription("See the <a href=\"http://example.com/m\">method sheet</a>"));
            Assert.Equal("See the <a href=\"http://example.com/m\">method sheet</a>", teaming.GetDescription(egret.Id, true));
            // The attachment name contains & and #, which carry meaning in URLs, and it must be
            // listed unchanged.
            Assert.True(egret.UploadAttachmentToFileEntry("R&D #2.txt", StandIns.TempFile("scan.txt", "scanned")));
            Assert.Equal(new[] { "R&D #2.txt" }, All<ITreeFileEntry>(teaming.GetAttachments(egret.Id)).Select(a => a.FileName));
        }

        [Fact]
        public void F9_UploadWithProgressThenListAndReplace()
        {
            ITeaming teaming = Login();
            IFolder folder = MyFilesFolder(teaming, "Uploads " + Guid.NewGuid().ToString("N").Substring(0, 6));
            long folderId = ((ITreeEntry)folder).Id;
            string path = StandIns.TempFile("notes.txt", "first draft");
            // A null name uploads the file under its local name, notes.txt.
            IFileProgress progress = teaming.UploadFileAsync(folderId, path, null);
            IAttachedFile uploaded = Wait(progress);
            Assert.Equal(100, progress.GetPercentage());
            Assert.Equal("notes.txt", uploaded.FileName);
            Assert.True(teaming.CheckFileExists(folderId, "notes.txt"));
            Assert.False(teaming.CheckFileExists(folderId, "other.txt"));
            // Adding the same name again with false as the last argument does not overwrite the
            // file; the copy becomes notes_1.txt.
            IAttachedFile second = folder.AddFileEntry2(path, "notes.txt", false);
            Assert.Equal("notes_1.txt", second.FileName);
            // Rewriting the local file gives the replacement ten characters of new content.
            File.WriteAllText(path, "final text");
            // ReplaceOneFile keeps the file id of the original notes.txt instead of creating a new
            // file.
            IAttachedFile replaced = teaming.ReplaceOneFile(folderId, "notes.txt", path);
            Assert.Equal(uploaded.FileId, replaced.FileId);
            Assert.Equal(new[] { "notes.txt", "notes_1.txt" }, All<ITreeFileEntry>(teaming.GetFolderEntries(folderId)).Select(f => f.FileName));
            // Length is a string; "10" is the byte count of "final text", which shows the replace
            // took effect.
            Assert.Equal("10", All<ITreeFileEntry>(folder.GetFolderEntries()).First().Length);
            // A given name overrides the local name. Spaces, &, + and # must survive both the
            // async upload and AddFileEntry.
            Wait(teaming.UploadFileAsync(folderId, path, "R&D budget + plan.txt"));
            folder.AddFileEntry(path, "nest #4 notes.txt");
            // Skip(2) passes over the two notes files, leaving the two new uploads in the order
            // asserted.
            Assert.Equal(new[] { "R&D budget + plan.txt", "nest #4 notes.txt" }, All<ITreeFileEntry>(teaming.GetFolderEntries(folderId)).Skip(2).Select(f => f.FileName));
            // a name on the second page of the folder's files is found too
            IFolder crowded = MyFilesFolder(teaming, Unique("Crowded"));
            // The 100 filler files make notes.txt the 101st file. An upload under that name must
            // still be detected as a clash and renamed to notes_1.txt.
            for (int i = 0; i < 100; i++)
                Upload(crowded, "page-one-" + i + ".txt", "x");
            Upload(crowded, "notes.txt", "x");
            Assert.Equal("notes_1.txt", Wait(teaming.UploadFileAsync(((ITreeEntry)crowded).Id, path, "notes.txt")).FileName);
        }
    
        /// <summary>
        /// Writes a temporary file with the given content and adds it under the same name. Passing
        /// false as the last argument means a clash is renamed, not overwritten.
        /// </summary>
        private static IAttachedFile Upload(IFolder folder, string name, string content)
        {
            return folder.AddFileEntry2(StandIns.TempFile(name, content), name, false);
        }

        private static string Unique(string name)
        {
            // For example, "Lists" becomes "Lists 3f9a1c": a space followed by the first six hex
            // digits of a new GUID.
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        [Fact]
        public void F3_ListFilesOfFoldersMyFilesAttachmentsAndSharedWithMe()
        {
            ITeaming teaming = Login();
            IFolder folder = MyFilesFolder(teaming, Unique("Lists"));
            IAttachedFile file = Upload(folder, "budget.csv", "a,b,c");
            // The folder is brand new, so Single confirms the upload is its only entry.
            ITreeFileEntry entry = All<ITreeFileEntry>(teaming.GetFolderEntries(((ITreeEntry)folder).Id)).Single();
            Assert.Equal(file.FileId, entry.FileId);
            Assert.Equal("budget.csv", entry.FileName);
            // The length of 5 matches the five characters of a,b,c.
            Assert.Equal("5", entry.Length);
            Assert.Equal("Ann Lee", entry.Owner);
            Assert.False(string.IsNullOrEmpty(entry.ModifiedDate));
            // The owner's own unshared .csv reports CanReshare false and has no thumbnail.
            Assert.False(entry.CanReshare);
            Assert.Null(entry.Thumbnail);
            Assert.Equal("budget.csv", All<ITreeFileEntry>(folder.GetFolderEntries()).Single().FileName);
            string top = Unique("top") + ".txt";
            // The upload passes -3 as the folder id, and the file is then expected among
            // GetMyFilesEntries.
            Wait(teaming.UploadFileAsync(-3, StandIns.TempFile("top.txt", "top level"), top));
            Assert.Contains(top, All<ITreeFileEntry>(teaming.GetMyFilesEntries()).Select(f => f.FileName));
            FolderEntry note = folder.AddFolderEntry("Minutes", "<p>agreed</p>", true);
            Assert.True(note.UploadAttachmentToFileEntry("scan.txt", StandIns.TempFile("scan.txt", "scanned")));
            Assert.Equal(new[] { "scan.txt" }, All<ITreeFileEntry>(teaming.GetAttachments(note.Id)).Select(a => a.FileName));
            // The recipient's id comes from a separate login as that user. After the share, a
            // fresh login as that user must find the file in shared-with-me.
            Assert.True(teaming.ShareFileInternal(file.Id, Login("bob", "bob-secret").GetUserByName("bob").Id, false, 7));
            ITeaming bob = Login("bob", "bob-secret");
            Assert.Contains("budget.csv", All<ITreeFileEntry>(bob.GetFilrSharedWithMe()).Select(f => f.FileName));
        }

        private static IAttachedFile Wait(IFileProgress progress)
        {
            // Polls up to 200 times at 25 ms intervals, about five seconds in all, and fails if
            // the progress still isn't done. A cancelled upload finishes with a null result.
            for (int i = 0; i < 200 && !progress.IsDone(); i++)
                Thread.Sleep(25);
            Assert.True(progress.IsDone());
            return progress.getResult();
        }

        [Fact]
        public void F4_UsersAreFoundByIdNameEmailAndFullName()
        {
            ITeaming teaming = Login();
            // Exactly three users come back, in the order asserted, and the third one's id is used
            // for GetUser.
            IUser[] users = All<IUser>(teaming.GetUsers(0, 10));
            Assert.Equal(new[] { "ann", "bob", "carol" }, users.Select(u => u.Name));
            IUser carol = teaming.GetUser(users[2].Id);
            Assert.Equal("carol@example.com", carol.EmailAddress);
            Assert.Equal("Ann", teaming.GetUserByName("ann").FirstName);
            // Email lookup ignores case, so an upper-case local part still finds the user. An
            // unknown address returns null.
            Assert.Equal("Bob", teaming.GetUserByEmail("BOB@example.com").FirstName);
            Assert.Null(teaming.GetUserByEmail("nobody@example.com"));
            // The full name is passed both in natural order and in surname-first form.
            Assert.Equal("Diaz", teaming.GetUserByFullName("Carol Diaz", "Diaz, Carol").LastName);
            ITeam team = All<ITeam>(teaming.GetMyTeams()).Single();
            // Team members are fetched by the team's BinderId, and the list of emails is compared
            // in the order shown.
            Assert.Equal(new[] { "ann@example.com", "bob@example.com" }, All<IUserBrief>(teaming.GetTeamMembers(team.BinderId)).Select(m => m.Email));
        }

        [Fact]
        public void F5_SearchFindsFilesByKeyword()
        {
            ITeaming teaming = Login();
            string word = "zebra" + Guid.NewGuid().ToString("N").Substring(0, 6);
            IFolder folder = MyFilesFolder(teaming, Unique("Search"));
            Upload(folder, word + ".txt", "striped");
            Upload(folder, "plain.txt", "mentions " + word + " inside");
            folder.AddFolderEntry("Note on " + word, "text", false);
            // The XML query searches titles for the word. RawCount and Count differ, three against
            // two, and the first item is the file named after the word.
            ISearchResults legacy = teaming.Search("<QUERY><AND><FIELD fieldname=\"title\"><TERMS>" + word + "</TERMS></FIELD></AND></QUERY>", 0, 10, true);
            Assert.Equal(3, legacy.RawCount);
            Assert.Equal(2, legacy.Count);
            ISearchFile hit = (ISearchFile)legacy.Item(0);
            Assert.Equal(word + ".txt", hit.FileName);
            Assert.Equal("Ann Lee", hit.Created.Title);
            // Keyword search finds the file named after the word and the file that contains it
            // only in its text, in that order. With true as the last argument, the same search
            // finds nothing.
            ISearchResults mine = teaming.Search2(word, 0, 10, true, false);
            Assert.Equal(new[] { word + ".txt", "plain.txt" }, Enumerable.Range(0, mine.Count).Select(i => ((ISearchFile)mine.Item(i)).FileName));
            Assert.Equal(0, teaming.Search2(word, 0, 10, true, true).Count);
            Upload(folder, "R&D " + word + ".txt", "lab");
            // The & in the query must reach the server intact, so the search finds exactly the one
            // R&D file.
            ISearchResults lab = teaming.Search2("R&D " + word, 0, 10, true, false);
            Assert.Equal(1, lab.Count);
            Assert.Equal("R&D " + word + ".txt", ((ISearchFile)lab.Item(0)).FileName);
        }
    
        private static string AddReply(long entryId, string title, string text)
        {
            // Posts a reply as the second account directly to the REST endpoint, bypassing the
            // Teaming client, so the entry gains a comment from another user. The Basic header
            // means the very first request already carries credentials. Because the JSON body is
            // built by concatenation, title and text must contain no quotes or backslashes.
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential("bob", "bob-secret");
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("bob:bob-secret"));
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(StandIns.Server.BaseUrl + "/rest/folder_entries/" + entryId + "/replies",
                    "{\"title\": \"" + title + "\", \"description\": {\"text\": \"" + text + "\"}}");
            }
        }

        [Fact]
        public void F6_FileAndEntryInformation()
        {
            ITeaming teaming = Login();
            string folderName = Unique("Info");
            IFolder folder = MyFilesFolder(teaming, folderName);
            IAttachedFile file = Upload(folder, "photo.png", "not really a png");
            // The URL is a permalink built from the entry id, even though the lookup is by file id
            // with 0 as the first argument.
            Assert.Contains("/ssf/permalink/folderEntry/" + file.Id, teaming.GetFileEntryUrl(0, file.FileId));
            // 16 is the byte length of "not really a png".
            Assert.Equal(16ul, teaming.GetFileEntrySize(0, file.FileId));
            Uri uri = new Uri(StandIns.FilrUrl);
            // The UNC path extends the base with the My Files storage path, then the folder name,
            // then the file name.
            Assert.Equal("\\\\127.0.0.1@" + uri.Port + "\\DavWWWRoot\\my_files\\My Files Storage\\" + folderName + "\\photo.png", teaming.GetWebDavUNCPath(0, file.FileId));
            // For a .png, the thumbnail is the uploaded bytes themselves; a .txt file gets null.
            Assert.Equal("not really a png", System.Text.Encoding.UTF8.GetString(teaming.GetThumbnail(file.Id, file.FileId)));
            Assert.Null(teaming.GetThumbnail(file.Id, Upload(folder, "a.txt", "text").FileId));
            // With true as the last argument, AddFileEntry2 fills in Thumbnail immediately: set
            // for .png, null for .txt.
            Assert.Equal("not really a png", System.Text.Encoding.UTF8.GetString(folder.AddFileEntry2(StandIns.TempFile("b.png", "not really a png"), "b.png", true).Thumbnail));
            Assert.Null(folder.AddFileEntry2(StandIns.TempFile("b.txt", "text"), "b.txt", true).Thumbnail);
            FolderEntry entry = folder.AddFolderEntry("Plan", "<b>Launch</b> in May", true);
            Assert.Equal("<b>Launch</b> in May", teaming.GetDescription(entry.Id, true));
            // Reading with false strips the tags, leaving "Launch in May".
            Assert.Equal("Launch in May", teaming.GetDescription(entry.Id, false));
            Assert.True(entry.UpdateDescription("<i>Launch</i> in June"));
            Assert.Equal("<i>Launch</i> in June", teaming.GetDescription(entry.Id, true));
            // The reply is posted by the other account, so the comment's creator differs from the
            // entry's creator.
            AddReply(entry.Id, "Re: Plan", "June works");
            IGWFilrFolderEntry details = teaming.GetFolderEntry(entry.Id);
            Assert.Equal("Ann Lee", details.CreatedBy());
            Assert.Equal(folderName, details.GetFolderName());
            IVibeComment comment = All<IVibeComment>(details.GetComments()).Single();
            Assert.Equal("June works", comment.Body);
            Assert.Equal("Bob Stone", comment.GetCreator());
            // Unknown ids make both calls return null rather than throw.
            Assert.Null(teaming.GetFolderEntry(999999));
            Assert.Null(teaming.GetDescription(999999, true));
            Assert.True(teaming.GetFilesCanNeverExpire());
        }

        [Fact]
        public void F7_DownloadFilesAndMailAttachments()
        {
            ITeaming teaming = Login();
            IAttachedFile file = Upload(MyFilesFolder(teaming, Unique("Download")), "report.txt", "quarterly numbers");
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            string error = "";
            teaming.GetEntryAttachment(file.Id, file.FileId, target, ref error);
            Assert.Equal("quarterly numbers", File.ReadAllText(target));
            // An unknown file id throws WebException and also sets error to the status text "Not
            // Found".
            Assert.Throws<WebException>(() => teaming.GetEntryAttachment(file.Id, "999999", target, ref error));
            Assert.Equal("Not Found", error);
            // The mailed attachment is read back twice: once through the email attachment call and
            // once by fetching its Href directly.
            IAttachedFile mailed = Wait(teaming.UploadAttachmentAsync(StandIns.TempFile("memo.txt", "memo body"), "memo.txt", "Memo", 3, 2));
            error = "";
            teaming.GetEmailEntryAttachment(mailed.Id, mailed.FileId, target, ref error);
            Assert.Equal("memo body", File.ReadAllText(target));
            teaming.DownloadUrl(mailed.Href, target + ".2");
            Assert.Equal("memo body", File.ReadAllText(target + ".2"));
        }

        [Fact]
        public void F8_ShareWithUsersExternalPeopleAndByPublicLink()
        {
            ITeaming teaming = Login();
            IFolder folder = MyFilesFolder(teaming, Unique("Share"));
            IAttachedFile file = Upload(folder, "deck.txt", "slides");
            long bob = teaming.GetUserByEmail("bob@example.com").Id;
            // Sharing returns false, rather than throwing, for an unknown user id or an empty
            // external address.
            Assert.True(teaming.ShareFileInternal(file.Id, bob, true, 0));
            Assert.False(teaming.ShareFileInternal(file.Id, 999999, true, 0));
            Assert.True(teaming.ShareFileExternal(file.Id, "guest@example.org", false, 5));
            Assert.False(teaming.ShareFileExternal(file.Id, "", false, 5));
            // The public link ends with the file name and can be fetched by a WebClient with no
            // credentials. An unknown entry gives a null link.
            string link = teaming.GetPublicLink(file.Id, 10);
            Assert.Contains("/deck.txt", link);
            using (WebClient client = new WebClient())
                Assert.Equal("slides", client.DownloadString(link));
            Assert.Null(teaming.GetPublicLink(999999, 10));
            // Sharing the file does not make the owner's listed entry resharable.
            Assert.False(All<ITreeFileEntry>(teaming.GetFolderEntries(((ITreeEntry)folder).Id)).Single().CanReshare);
        }

        [Fact]
        public void F9_AnUploadCanBeCancelled()
        {
            ITeaming teaming = Login();
            IFolder folder = MyFilesFolder(teaming, Unique("Cancel"));
            // 48 × 1024 × 1024 gives 50,331,648 characters, so the upload is still in progress
            // when Cancel is called straight after it starts.
            string path = StandIns.TempFile("big.bin", new string('x', 48 * 1024 * 1024));
            IFileProgress progress = teaming.UploadFileAsync(((ITreeEntry)folder).Id, path, null);
            progress.Cancel();
            Assert.Null(Wait(progress));
            // After cancelling, the temp directory is removed and the server must not hold
            // big.bin.
            Directory.Delete(Path.GetDirectoryName(path), true);
            Assert.False(teaming.CheckFileExists(((ITreeEntry)folder).Id, "big.bin"));
        }

        [Fact]
        public void F10_MailAttachmentsThroughFilr()
        {
            ITeaming teaming = Login();
            IAttachedFile file = Upload(MyFilesFolder(teaming, Unique("Mail")), "contract.txt", "terms");
            // MailOneFilrFile returns a progress that is already done, so no Wait is needed, and
            // its Href serves the content without credentials.
            IFileProgress progress = teaming.MailOneFilrFile(file.FileId, "contract.txt", "Contract", 7, 3);
            Assert.True(progress.IsDone());
            IAttachedFile mailed = progress.getResult();
            Assert.Equal("contract.txt", mailed.FileName);
            using (WebClient client = new WebClient())
                Assert.Equal("terms", client.DownloadString(mailed.Href));
            // The mailed FileId is a numeric string parsed to long. An unknown id makes
            // UpdateRecipients throw WebException.
            teaming.UpdateRecipients(long.Parse(mailed.FileId), "Contract v2", 7, 3, "bob@example.com");
            Assert.Throws<WebException>(() => teaming.UpdateRecipients(999999, "x", 0, 0, ""));
        }
    }
}
