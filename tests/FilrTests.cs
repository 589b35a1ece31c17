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
        private static ITeaming Login(string user = "ann", string password = "ann-secret")
        {
            ITeaming teaming = new Teaming();
            Assert.Equal(0u, teaming.Init(StandIns.FilrUrl, user, password, true));
            return teaming;
        }

        private static T[] All<T>(IEnumerable items)
        {
            return items.Cast<T>().ToArray();
        }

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
            teaming.SetProxyInformation(false, "", "", "");
            Assert.True(teaming.IsProxyInformationSet());
            teaming.ClearProxyInformation();
            Assert.False(teaming.IsProxyInformationSet());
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
            Assert.Equal(Teaming.ERROR_CREDENTIALS, new Teaming().Init(StandIns.FilrUrl, "ann", "wrong", true));
            Assert.Equal(Teaming.ERROR_WEB_CONNECT, new Teaming().Init("http://127.0.0.1:1/ssf/ws/TeamingService", "ann", "x", true));
        }

        [Fact]
        public void F2_BrowseFoldersTeamsAndWorkspaces()
        {
            ITeaming teaming = Login();
            Assert.Equal(new[] { "Shared Projects" }, All<ITreeEntry>(teaming.GetMyNetFolders()).Select(f => f.Title));
            ITeam team = All<ITeam>(teaming.GetMyTeams()).Single();
            Assert.Equal("Project Falcon", team.Title);
            Assert.Equal(new[] { "Ann Lee", "Bob Stone" }, All<IUserBrief>(team.GetMembers()).Select(m => m.Title));
            IWorkspace workspace = team.GetWorkspace();
            Assert.True(((ITreeEntry)workspace).HasChildren);
            Assert.Contains("Plans", All<ITreeEntry>(((ITreeEntry)workspace).GetChildren()).Select(c => c.Title));
            Assert.Equal(new[] { "Project Falcon" }, All<ITreeEntry>(teaming.GetMyFavorites()).Select(f => f.Title));
            IUser me = teaming.GetUserByName("ann");
            Assert.Equal("Ann Lee (ann)", ((ITreeEntry)me.GetWorkspace()).Title);
        }

        [Fact]
        public void F11_FoldersAreCreatedAndFoundByName()
        {
            ITeaming teaming = Login();
            string name = "Reports " + Guid.NewGuid().ToString("N").Substring(0, 6);
            long id = teaming.GetFolderIdOrCreate(name);
            Assert.True(id > 0);
            Assert.Equal(id, teaming.GetFolderIdOrCreate(name));
            Assert.Contains(name, All<ITreeEntry>(teaming.GetMyFilesFolders()).Select(f => f.Title));
            long sub = teaming.CreateFolder(id, "2026");
            Assert.Equal(new[] { "2026" }, All<ITreeEntry>(teaming.GetWorkspaceTree(id, 1)).Select(f => f.Title));
            IFolder child = ((Folder)teaming.GetWorkspaceTreeEntry(sub)).AddChildFileFolder("Q1");
            Assert.Equal("Q1", ((ITreeEntry)child).Title);
            IWorkspace team = All<ITeam>(teaming.GetMyTeams()).Single().GetWorkspace();
            IFolder minutes = team.AddChildFileFolder("Minutes " + name);
            Assert.Contains("Minutes " + name, All<ITreeEntry>(((ITreeEntry)team).GetChildren()).Select(c => c.Title));
            Assert.Equal(-5, teaming.GetFolderIdOrCreate("/mail_attachments"));
        }

        [Fact]
        public void F9_UploadWithProgressThenListAndReplace()
        {
            ITeaming teaming = Login();
            IFolder folder = MyFilesFolder(teaming, "Uploads " + Guid.NewGuid().ToString("N").Substring(0, 6));
            long folderId = ((ITreeEntry)folder).Id;
            string path = StandIns.TempFile("notes.txt", "first draft");
            IFileProgress progress = teaming.UploadFileAsync(folderId, path, null);
            IAttachedFile uploaded = Wait(progress);
            Assert.Equal(100, progress.GetPercentage());
            Assert.Equal("notes.txt", uploaded.FileName);
            Assert.True(teaming.CheckFileExists(folderId, "notes.txt"));
            Assert.False(teaming.CheckFileExists(folderId, "other.txt"));
            IAttachedFile second = folder.AddFileEntry2(path, "notes.txt", false);
            Assert.Equal("notes_1.txt", second.FileName);
            File.WriteAllText(path, "final text");
            IAttachedFile replaced = teaming.ReplaceOneFile(folderId, "notes.txt", path);
            Assert.Equal(uploaded.FileId, replaced.FileId);
            Assert.Equal(new[] { "notes.txt", "notes_1.txt" }, All<ITreeFileEntry>(teaming.GetFolderEntries(folderId)).Select(f => f.FileName));
            Assert.Equal("10", All<ITreeFileEntry>(folder.GetFolderEntries()).First().Length);
        }
    
        private static IAttachedFile Upload(IFolder folder, string name, string content)
        {
            return folder.AddFileEntry2(StandIns.TempFile(name, content), name, false);
        }

        private static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        [Fact]
        public void F3_ListFilesOfFoldersMyFilesAttachmentsAndSharedWithMe()
        {
            ITeaming teaming = Login();
            IFolder folder = MyFilesFolder(teaming, Unique("Lists"));
            IAttachedFile file = Upload(folder, "budget.csv", "a,b,c");
            ITreeFileEntry entry = All<ITreeFileEntry>(teaming.GetFolderEntries(((ITreeEntry)folder).Id)).Single();
            Assert.Equal(file.FileId, entry.FileId);
            Assert.Equal("budget.csv", entry.FileName);
            Assert.Equal("5", entry.Length);
            Assert.Equal("Ann Lee", entry.Owner);
            Assert.False(string.IsNullOrEmpty(entry.ModifiedDate));
            Assert.False(entry.CanReshare);
            Assert.Equal("budget.csv", All<ITreeFileEntry>(folder.GetFolderEntries()).Single().FileName);
            string top = Unique("top") + ".txt";
            Wait(teaming.UploadFileAsync(-3, StandIns.TempFile("top.txt", "top level"), top));
            Assert.Contains(top, All<ITreeFileEntry>(teaming.GetMyFilesEntries()).Select(f => f.FileName));
            FolderEntry note = folder.AddFolderEntry("Minutes", "<p>agreed</p>", true);
            Assert.True(note.UploadAttachmentToFileEntry("scan.txt", StandIns.TempFile("scan.txt", "scanned")));
            Assert.Equal(new[] { "scan.txt" }, All<ITreeFileEntry>(teaming.GetAttachments(note.Id)).Select(a => a.FileName));
            Assert.True(teaming.ShareFileInternal(file.Id, Login("bob", "bob-secret").GetUserByName("bob").Id, false, 7));
            ITeaming bob = Login("bob", "bob-secret");
            Assert.Contains("budget.csv", All<ITreeFileEntry>(bob.GetFilrSharedWithMe()).Select(f => f.FileName));
        }

        private static IAttachedFile Wait(IFileProgress progress)
        {
            for (int i = 0; i < 200 && !progress.IsDone(); i++)
                Thread.Sleep(25);
            Assert.True(progress.IsDone());
            return progress.getResult();
        }

        [Fact]
        public void F4_UsersAreFoundByIdNameEmailAndFullName()
        {
            ITeaming teaming = Login();
            IUser[] users = All<IUser>(teaming.GetUsers(0, 10));
            Assert.Equal(new[] { "ann", "bob", "carol" }, users.Select(u => u.Name));
            IUser carol = teaming.GetUser(users[2].Id);
            Assert.Equal("carol@example.com", carol.EmailAddress);
            Assert.Equal("Ann", teaming.GetUserByName("ann").FirstName);
            Assert.Equal("Bob", teaming.GetUserByEmail("BOB@example.com").FirstName);
            Assert.Null(teaming.GetUserByEmail("nobody@example.com"));
            Assert.Equal("Diaz", teaming.GetUserByFullName("Carol Diaz", "Diaz, Carol").LastName);
            ITeam team = All<ITeam>(teaming.GetMyTeams()).Single();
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
            ISearchResults legacy = teaming.Search("<QUERY><AND><FIELD fieldname=\"title\"><TERMS>" + word + "</TERMS></FIELD></AND></QUERY>", 0, 10, true);
            Assert.Equal(3, legacy.RawCount);
            Assert.Equal(2, legacy.Count);
            ISearchFile hit = (ISearchFile)legacy.Item(0);
            Assert.Equal(word + ".txt", hit.FileName);
            Assert.Equal("Ann Lee", hit.Created.Title);
            ISearchResults mine = teaming.Search2(word, 0, 10, true, false);
            Assert.Equal(new[] { word + ".txt", "plain.txt" }, Enumerable.Range(0, mine.Count).Select(i => ((ISearchFile)mine.Item(i)).FileName));
            Assert.Equal(0, teaming.Search2(word, 0, 10, true, true).Count);
        }
    }
}
