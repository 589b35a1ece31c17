// STAND-IN: the Filr server's REST API (under /rest), kept in memory. Users sign in with Basic
// authentication. Seeded at start: three users with their personal workspace and My Files
// storage, a team workspace with a folder, and a net folder. Folders, file entries (with the
// uploaded bytes), replies, shares and mail attachments are made by the calls; lists, searches
// and sizes are computed from what was stored. The JSON is written with the JalvoNo contracts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using JalvoNo;

namespace ServiceStandIns
{
    public class FilrStandIn
    {
        private class UserRec
        {
            public long Id, WorkspaceId, MyFilesId;
            public string Name, First, Last, Email, Password;
            public List<long> Favorites = new List<long>();
            public string Title { get { return First + " " + Last; } }
        }

        private class BinderRec
        {
            public long Id, ParentId, OwnerId;
            public string Title;
            public bool Workspace, NetFolder, Library;
            public List<long> Members;
        }

        private class EntryRec
        {
            public long Id, BinderId, CreatorId, ModifierId;
            public string Title, DescFormat = "text", DescText = "";
            public DateTime Created, Modified;
            public bool IsFile;
        }

        private class FileRec
        {
            public long Id, EntryId;
            public string Name;
            public byte[] Data;
            public DateTime Modified;

            // the server makes thumbnails of images only
            public bool HasThumbnail
            {
                get { return Regex.IsMatch(Name, @"\.(png|jpe?g|gif)$", RegexOptions.IgnoreCase); }
            }
        }

        private class ReplyRec
        {
            public long Id, EntryId, CreatorId;
            public string Title, Text;
            public DateTime Created;
        }

        private class ShareRec
        {
            public long Id, EntryId, RecipientId;
            public string Type, Email, Role;
            public int DaysToExpire;
        }

        private class MailRec
        {
            public long ShareId, EntityId;
            public string Name, Subject, Recipients = "";
            public byte[] Data;
            public int DaysToExpire, DownloadLimit;
        }

        private readonly object m_lock = new object();
        private long m_nextId = 1;
        private readonly Dictionary<long, UserRec> m_users = new Dictionary<long, UserRec>();
        private readonly Dictionary<long, BinderRec> m_binders = new Dictionary<long, BinderRec>();
        private readonly Dictionary<long, EntryRec> m_entries = new Dictionary<long, EntryRec>();
        private readonly Dictionary<long, FileRec> m_files = new Dictionary<long, FileRec>();
        private readonly Dictionary<long, ReplyRec> m_replies = new Dictionary<long, ReplyRec>();
        private readonly List<ShareRec> m_shares = new List<ShareRec>();
        // ids of the external and public-link share recipients, by type and email
        private readonly Dictionary<string, long> m_principals = new Dictionary<string, long>();
        private readonly Dictionary<long, MailRec> m_mail = new Dictionary<long, MailRec>();
        private string m_base;

        public bool AllowShareToNeverExpire = true;

        public FilrStandIn()
        {
            BinderRec home = AddBinder("Home Workspace", 0, true);
            BinderRec personal = AddBinder("Personal Workspaces", home.Id, true);
            BinderRec net = AddBinder("Net Folders", home.Id, true);
            UserRec ann = AddUser("ann", "Ann", "Lee", "ann-secret", personal.Id);
            UserRec bob = AddUser("bob", "Bob", "Stone", "bob-secret", personal.Id);
            AddUser("carol", "Carol", "Diaz", "carol-secret", personal.Id);
            BinderRec team = AddBinder("Project Falcon", home.Id, true);
            team.Members = new List<long> { ann.Id, bob.Id };
            AddBinder("Plans", team.Id, false).Library = true;
            BinderRec shared = AddBinder("Shared Projects", net.Id, false);
            shared.NetFolder = true;
            shared.Library = true;
            ann.Favorites.Add(team.Id);
            bob.Favorites.Add(team.Id);
        }

        private BinderRec AddBinder(string title, long parentId, bool workspace)
        {
            BinderRec b = new BinderRec { Id = m_nextId++, Title = title, ParentId = parentId, Workspace = workspace };
            m_binders[b.Id] = b;
            return b;
        }

        private UserRec AddUser(string name, string first, string last, string password, long personalId)
        {
            UserRec u = new UserRec { Id = m_nextId++, Name = name, First = first, Last = last, Password = password, Email = name + "@example.com" };
            m_users[u.Id] = u;
            BinderRec ws = AddBinder(u.Title + " (" + name + ")", personalId, true);
            ws.OwnerId = u.Id;
            BinderRec myFiles = AddBinder("My Files Storage", ws.Id, false);
            myFiles.Library = true;
            u.WorkspaceId = ws.Id;
            u.MyFilesId = myFiles.Id;
            return u;
        }

        public void Handle(Exchange ex, string path)
        {
            ex.Body();
            lock (m_lock)
            {
                m_base = ex.Request.Url.GetLeftPart(UriPartial.Authority);
                UserRec user = Authenticate(ex);
                if (user == null)
                {
                    ex.Header("WWW-Authenticate", "Basic realm=\"Filr\"");
                    Error(ex, 401, "Unauthorized");  
                    return;
                }
                Route(ex, user, path.TrimEnd('/'));
            }
        }

        private UserRec Authenticate(Exchange ex)
        {
            string auth = ex.Request.Headers["Authorization"];
            if (auth == null || !auth.StartsWith("Basic "))
                return null;
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2);
            return m_users.Values.FirstOrDefault(u => pair.Length == 2 && u.Name == pair[0] && u.Password == pair[1]);
        }

        private void Route(Exchange ex, UserRec user, string path)
        {
            Match m;
            bool get = ex.Method == "GET", post = ex.Method == "POST", put = ex.Method == "PUT";
            if (path == "/self" && get)
                ex.Json(UserJson(user));
            else if (path == "/self/teams" && get)
                ex.Json(BinderList(m_binders.Values.Where(b => b.Members != null && b.Members.Contains(user.Id)), 0, -1));
            else if (path == "/self/favorites" && get)
                ex.Json(BinderList(user.Favorites.Select(id => m_binders[id]), 0, -1));
            else if (path.StartsWith("/self/my_files/library_entities") && get)
                ex.Json(Search(ex, Subtree(user.MyFilesId), ex.Query("keyword")));
            else if (path.StartsWith("/self/my_files/"))
                BinderRoute(ex, user, m_binders[user.MyFilesId], path.Substring("/self/my_files".Length));
            else if ((m = Regex.Match(path, @"^/self/files_shared_with_user/(\d+)/library_files$")).Success && get)
                ex.Json(FileList(m_shares.Where(s => s.Type == "user" && s.RecipientId == long.Parse(m.Groups[1].Value))
                    .Select(s => m_entries[s.EntryId]).Distinct().Where(e => e.IsFile).Select(e => m_files[e.Id]), 0, -1));
            else if (path == "/net_folders" && get)
                ex.Json(BinderList(m_binders.Values.Where(b => b.NetFolder), ex.QueryInt("first", 0), ex.QueryInt("count", -1)));
            else if (path == "/net_folders/library_entities" && get)
                ex.Json(Search(ex, m_binders.Values.Where(b => b.NetFolder).SelectMany(b => Subtree(b.Id)).ToList(), ex.Query("keyword")));
            else if (path == "/users" && get)
                ListUsers(ex);
            else if ((m = Regex.Match(path, @"^/users/(\d+)$")).Success && get)
                Found(ex, Lookup(m_users, m.Groups[1].Value), u => ex.Json(UserJson(u)));
            else if ((m = Regex.Match(path, @"^/(?:binders|folders|workspaces)/(\d+)(/.*)?$")).Success)
                Found(ex, Lookup(m_binders, m.Groups[1].Value), b => BinderRoute(ex, user, b, m.Groups[2].Value));
            else if ((m = Regex.Match(path, @"^/folder_entries/(\d+)(/.*)?$")).Success)
                Found(ex, Lookup(m_entries, m.Groups[1].Value), e => EntryRoute(ex, user, e, m.Groups[2].Value));
            else if ((m = Regex.Match(path, @"^/replies/(\d+)$")).Success && get)
                Found(ex, Lookup(m_replies, m.Groups[1].Value), r => ex.Json(new FilrFolderEntry
                {
                    ID = r.Id.ToString(), Title = r.Title, DocType = "reply", EntityType = "reply",
                    description = new Description { Format = "text", Text = r.Text }
                }));
            else if ((m = Regex.Match(path, @"^/files/mail_attachment/(\d+)$")).Success && get)
            {
                MailRec mail = m_mail.Values.FirstOrDefault(x => x.EntityId.ToString() == m.Groups[1].Value && x.ShareId.ToString() == ex.Query("attachment_token"));
                Found(ex, mail, x => ex.Bytes(x.Data));
            }
            else if ((m = Regex.Match(path, @"^/files/(\d+)(/.*)?$")).Success)
                Found(ex, Lookup(m_files, m.Groups[1].Value), f => FileRoute(ex, user, f, m.Groups[2].Value));
            else if (path == "/legacy_query" && post)
                ex.Json(Search(ex, m_binders.Keys.Where(id => CanSee(user, id)).ToList(), QueryTerms(ex.BodyText())));
            else if (path == "/zone_config" && get)
                ex.Json(new FilrZoneConfig { AllowShareToNeverExpire = AllowShareToNeverExpire });
            else if (path == "/mail_attachments/attach" && post)
                ex.Json(MailJson(AddMail(ex, ex.Body())));
            else if (path == "/mail_attachments/attach_remote" && post)
                Found(ex, Lookup(m_files, ex.Query("source_id")), f => ex.Json(MailJson(AddMail(ex, f.Data))));
            else if (path == "/mail_attachments/update_recipients" && put)
                Found(ex, Lookup(m_mail, ex.Query("id")), mail =>
                {
                    mail.Subject = ex.Query("Subject") ?? mail.Subject;
                    mail.Recipients = ex.Query("recipients") ?? mail.Recipients;
                    mail.DaysToExpire = ex.QueryInt("days_to_expire", mail.DaysToExpire);
                    mail.DownloadLimit = ex.QueryInt("download_limit", mail.DownloadLimit);
                    ex.Json(MailJson(mail));
                });
            else
                Error(ex, 404, "Not Found");
        }

        private static void Error(Exchange ex, int status, string message)
        {
            ex.Json(new FilrWebExceptionData { ExceptionCode = "ERROR_" + status, ExceptionMessage = message }, status);
        }

        // the links handed out to people without an account: public-link shares and mail attachments
        public void HandlePublic(Exchange ex, string path)
        {
            // Share and mail links are served here with no check of expiry or download limit, and
            // downloads are never counted, whereas a real Filr server enforces both.
            lock (m_lock)
            {
                Match m = Regex.Match(path, @"^/ssf/s/readFile/(share|mail)/(\d+)/");
                ShareRec share = m.Success && m.Groups[1].Value == "share" ? m_shares.FirstOrDefault(x => x.Id.ToString() == m.Groups[2].Value && x.Type == "public_link") : null;
                MailRec mail = m.Success && m.Groups[1].Value == "mail" ? Lookup(m_mail, m.Groups[2].Value) : null;
                if (share != null && m_entries[share.EntryId].IsFile)
                    ex.Bytes(m_files[share.EntryId].Data);
                else if (mail != null)
                    ex.Bytes(mail.Data);
                else
                    Error(ex, 404, "Not Found");
            }
        }

        private static T Lookup<T>(Dictionary<long, T> map, string id) where T : class
        {
            long key;
            T value;
            return long.TryParse(id, out key) && map.TryGetValue(key, out value) ? value : null;
        }

        private static void Found<T>(Exchange ex, T value, Action<T> action) where T : class
        {
            if (value == null)
                Error(ex, 404, "Not Found");
            else
                action(value);
        }

        private void ListUsers(Exchange ex)
        {
            string keyword = (ex.Query("keyword") ?? "").ToLowerInvariant();
            IEnumerable<UserRec> users = m_users.Values.Where(u => keyword == "" || u.Name.Contains(keyword)
                || u.Title.ToLowerInvariant().Contains(keyword) || u.Email.Contains(keyword));
            List<UserRec> page = Page(users, ex.QueryInt("first", 0), ex.QueryInt("count", -1));
            ex.Json(new FilrUserList { UserList = page.Select(UserJson).ToList(), Count = page.Count, First = ex.QueryInt("first", 0) });
        }

        private void BinderRoute(Exchange ex, UserRec user, BinderRec b, string rest)
        {
            bool get = ex.Method == "GET", post = ex.Method == "POST";
            int first = ex.QueryInt("first", 0), count = ex.QueryInt("count", -1);
            if (rest == "" && get)
                ex.Json(BinderJson(b));
            else if ((rest == "/binders" || rest == "/library_folders") && get)
                ex.Json(BinderList(m_binders.Values.Where(c => c.ParentId == b.Id), first, count));
            else if (rest == "/library_folders" && post)
            {
                string title = ex.BodyJson<FilrFolder>().Title;
                if (m_binders.Values.Any(c => c.ParentId == b.Id && c.Title == title))
                    Error(ex, 409, "A folder with that name exists");
                else
                {
                    BinderRec folder = AddBinder(title, b.Id, false);
                    folder.Library = true;
                    ex.Json(BinderJson(folder));
                }
            }
            else if (rest == "/library_files" && get)
                ex.Json(FileList(m_entries.Values.Where(e => e.BinderId == b.Id && e.IsFile).Select(e => m_files[e.Id]), first, count));
            else if (rest == "/library_files" && post)
            {
                string name = ex.Query("file_name");
                if (m_entries.Values.Any(e => e.BinderId == b.Id && e.IsFile && m_files[e.Id].Name == name))
                    Error(ex, 409, "A file with that name exists");
                else
                    ex.Json(EntryJson(AddFileEntry(user, b.Id, name, ex.Body())));
            }
            else if (rest == "/entries" && post)
            {
                FilrFolderEntry body = ex.BodyJson<FilrFolderEntry>();
                EntryRec e = NewEntry(user, b.Id, body.Title, false);
                if (body.description != null)
                    e.DescText = body.description.Text ?? "";
                e.DescFormat = ex.BodyText().Contains("\"html\"") ? "html" : "text";
                ex.Json(EntryJson(e));
            }
            else if (rest == "/team_members" && get)
            {
                List<long> members = b.Members ?? new List<long>();
                ex.Json(new FilrTeamMemberList
                {
                    UserList = members.Select(id => new FilrTeamMember { Principal = UserJson(m_users[id]), HREF = "/rest/users/" + id }).ToList(),
                    Count = members.Count, Total = members.Count
                });
            }
            else
                Error(ex, 404, "Not Found");
        }

        private void EntryRoute(Exchange ex, UserRec user, EntryRec e, string rest)
        {
            bool get = ex.Method == "GET", post = ex.Method == "POST";
            if (rest == "" && get)
            {
                FilrFolderEntry json = EntryJson(e);
                if (ex.Query("description_format") == "text" && e.DescFormat == "html")
                    json.description.Text = Regex.Replace(e.DescText, "<[^>]*>", "");
                ex.Json(json);
            }
            else if (rest == "" && ex.Method == "PUT")
            {
                FilrFolderEntry body = ex.BodyJson<FilrFolderEntry>();
                if (body.description != null && body.description.Text != null)
                {
                    e.DescText = body.description.Text;
                    e.DescFormat = ex.BodyText().Contains("\"html\"") ? "html" : "text";
                }
                if (!string.IsNullOrEmpty(body.Title))
                    e.Title = body.Title;
                Touch(e, user);
                ex.Json(EntryJson(e));
            }
            else if (rest == "/attachments" && get)
                ex.Json(FileList(m_files.Values.Where(f => f.EntryId == e.Id), 0, -1));
            else if (rest == "/attachments" && post)
            {
                FileRec f = new FileRec { Id = m_nextId++, EntryId = e.Id, Name = ex.Query("file_name"), Data = ex.Body(), Modified = DateTime.Now };
                m_files[f.Id] = f;
                Touch(e, user);
                ex.Json(FileItem(f));
            }
            else if (rest == "/replies" && get)
            {
                List<TeamWorksReply> replies = m_replies.Values.Where(r => r.EntryId == e.Id).Select(ReplyJson).ToList();
                ex.Json(new TeamWorksReplyEntity { Count = replies.Count, Entity = replies });
            }
            else if (rest == "/replies" && post)
            {
                FilrFolderEntry body = ex.BodyJson<FilrFolderEntry>();
                ReplyRec r = new ReplyRec
                {
                    Id = m_nextId++, EntryId = e.Id, CreatorId = user.Id, Title = body.Title, Created = DateTime.Now,
                    Text = body.description != null ? body.description.Text : ""
                };
                m_replies[r.Id] = r;
                ex.Json(ReplyJson(r));
            }
            else if (rest == "/shares" && post)
                AddShare(ex, user, e);
            else
                Error(ex, 404, "Not Found");
        }

        private void FileRoute(Exchange ex, UserRec user, FileRec f, string rest)
        {
            if (rest == "" && ex.Method == "GET")
                ex.Bytes(f.Data);
            else if (rest == "" && ex.Method == "POST" && ex.Query("force_overwrite") == "true")
            {
                f.Data = ex.Body();
                f.Modified = DateTime.Now;
                Touch(m_entries[f.EntryId], user);
                ex.Json(f.Id == f.EntryId ? EntryJson(m_entries[f.EntryId]) : FileItem(f));
            }
            else if (rest == "/metadata" && ex.Method == "GET")
                ex.Json(f.Id == f.EntryId ? EntryJson(m_entries[f.EntryId]) : FileItem(f));
            else if (rest == "/thumbnail" && ex.Method == "GET" && f.HasThumbnail)
                ex.Bytes(f.Data, "image/" + f.Name.Substring(f.Name.LastIndexOf('.') + 1).ToLowerInvariant());
            else
                Error(ex, 404, "Not Found");
        }

        private void AddShare(Exchange ex, UserRec user, EntryRec e)
        {
            FilrShare body = ex.BodyJson<FilrShare>();
            Recipient rcp = body.Recipient ?? new Recipient();
            ShareRec s = new ShareRec
            {
                Id = m_nextId++, EntryId = e.Id, Type = rcp.Type, Email = rcp.Email,
                Role = body.Access != null ? body.Access.Role : "VIEWER", DaysToExpire = body.DaysToExpire
            };
            if (s.Type == "user" && Lookup(m_users, rcp.ID) == null)
            {
                Error(ex, 400, "Unknown recipient");
                return;
            }
            if (s.Type == "external_user" && string.IsNullOrEmpty(s.Email))
            {
                Error(ex, 400, "An external share needs an email address");
                return;
            }
            if (s.DaysToExpire <= 0 && !AllowShareToNeverExpire)
            {
                Error(ex, 400, "Shares must expire");
                return;
            }
            if (s.Type == "user")
                s.RecipientId = long.Parse(rcp.ID);
            else if (!m_principals.TryGetValue(s.Type + ":" + s.Email, out s.RecipientId))
                m_principals[s.Type + ":" + s.Email] = s.RecipientId = m_nextId++;
            m_shares.Add(s);
            ex.Json(ShareJson(s));
        }

        private MailRec AddMail(Exchange ex, byte[] data)
        {
            MailRec mail = new MailRec
            {
                ShareId = m_nextId++, EntityId = m_nextId++,
                Name = ex.Query("file_name"), Subject = ex.Query("subject"), Data = data,
                DaysToExpire = ex.QueryInt("days_to_expire", 0), DownloadLimit = ex.QueryInt("download_limit", 0)
            };
            m_mail[mail.ShareId] = mail;
            return mail;
        }

        private EntryRec NewEntry(UserRec user, long binderId, string title, bool isFile)
        {
            EntryRec e = new EntryRec
            {
                Id = m_nextId++, BinderId = binderId, Title = title, IsFile = isFile,
                CreatorId = user.Id, ModifierId = user.Id, Created = DateTime.Now, Modified = DateTime.Now
            };
            m_entries[e.Id] = e;
            return e;
        }

        private EntryRec AddFileEntry(UserRec user, long binderId, string name, byte[] data)
        {
            EntryRec e = NewEntry(user, binderId, name, true);
            m_files[e.Id] = new FileRec { Id = e.Id, EntryId = e.Id, Name = name, Data = data, Modified = e.Modified };
            return e;
        }

        private static void Touch(EntryRec e, UserRec user)
        {
            e.Modified = DateTime.Now;
            e.ModifierId = user.Id;
        }

        private List<long> Subtree(long id)
        {
            List<long> ids = new List<long> { id };
            for (int i = 0; i < ids.Count; i++)
                ids.AddRange(m_binders.Values.Where(b => b.ParentId == ids[i]).Select(b => b.Id));
            return ids;
        }

        private bool CanSee(UserRec user, long binderId)
        {
            for (BinderRec b; m_binders.TryGetValue(binderId, out b); binderId = b.ParentId)
            {
                if (b.OwnerId != 0)
                    return b.OwnerId == user.Id;
                if (b.Members != null)
                    return b.Members.Contains(user.Id);
            }
            return true;
        }

        // the words of a legacy query: the <TERMS> of an XML query, or the text itself
        private static string QueryTerms(string query)
        {
            MatchCollection terms = Regex.Matches(query ?? "", "<TERMS>([^<]*)</TERMS>", RegexOptions.IgnoreCase);
            return terms.Count > 0 ? string.Join(" ", terms.Cast<Match>().Select(t => t.Groups[1].Value)) : (query ?? "").Trim();
        }

        private FilrFolderEntryList Search(Exchange ex, List<long> binders, string keyword)
        {
            // Matching is a lower-case substring test on the title, the description and the raw
            // file bytes read as UTF-8. This is unlike the real server's indexed full-text search.
            string[] words = (keyword ?? "").ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<EntryRec> hits = m_entries.Values.Where(e => binders.Contains(e.BinderId)).Where(e => words.All(w =>
                e.Title.ToLowerInvariant().Contains(w) || e.DescText.ToLowerInvariant().Contains(w)
                || (e.IsFile && Encoding.UTF8.GetString(m_files[e.Id].Data).ToLowerInvariant().Contains(w))));
            List<EntryRec> all = hits.OrderBy(e => e.Id).ToList();
            int first = ex.QueryInt("first", 0);
            List<EntryRec> page = Page(all, first, ex.QueryInt("count", -1));
            return new FilrFolderEntryList { FolderEntryList = page.Select(EntryJson).ToList(), Count = page.Count, First = first, Total = all.Count };
        }

        private static List<T> Page<T>(IEnumerable<T> items, int first, int count)
        {
            IEnumerable<T> rest = items.Skip(Math.Max(first, 0));
            return (count < 0 ? rest : rest.Take(count)).ToList();
        }

        private string Kind(BinderRec b)
        {
            return b.Workspace ? "workspaces" : "folders";
        }

        private string PathOf(long binderId)
        {
            BinderRec b;
            return m_binders.TryGetValue(binderId, out b) ? PathOf(b.ParentId) + "/" + b.Title : "";
        }

        private static PrincipalInfo Principal(long userId)
        {
            return new PrincipalInfo { ID = userId.ToString(), HREF = "/rest/users/" + userId };
        }

        private FilrUser UserJson(UserRec u)
        {
            long used = m_entries.Values.Where(e => e.CreatorId == u.Id).SelectMany(e => m_files.Values.Where(f => f.EntryId == e.Id)).Sum(f => (long)f.Data.Length);
            // Every user gets the same fixed 1 GiB quota and the same share and mail-plugin
            // settings. A real Filr server reports what is configured for that user.
            return new FilrUser
            {
                ID = u.Id.ToString(), Name = u.Name, Title = u.Title, FirstName = u.First, LastName = u.Last, Email = u.Email,
                HREF = "/rest/users/" + u.Id, EntityType = "user", Permalink = m_base + "/ssf/permalink/user/" + u.Id,
                WorkSpace = new WorkspaceInfo { ID = u.WorkspaceId.ToString(), HREF = "/rest/workspaces/" + u.WorkspaceId },
                DiskSpaceQuota = 1073741824, DiskSpaceUsed = used, Links = new List<Link>(),
                GlobalShareConfig = new FilrShareConfig { Internal = true, External = true, PublicLink = true, GrantReshare = true },
                WorkspaceShareConfig = new FilrShareConfig { Internal = true, External = true, PublicLink = true },
                EmailPluginConfig = new FilrUserEmailPluginConfig
                {
                    Enabled = true, Anonymous = true, AttachmentSize = 25, DaysToExpire = 30,
                    ExpirationPolicy = true, DownloadLimit = 10, ModifyPolicyLimits = true
                }
            };
        }

        private FilrBinder BinderJson(BinderRec b)
        {
            string href = "/rest/" + Kind(b) + "/" + b.Id;
            List<Link> links = new List<Link>
            {
                new Link { Tag = "child_binders", HREF = href + (b.Workspace ? "/binders" : "/library_folders") },
                new Link { Tag = FilrStrings.ChildLibraryFolderString, HREF = href + "/library_folders" },
                new Link { Tag = FilrStrings.ChildLibraryFilesString, HREF = href + "/library_files" }
            };
            if (!b.Workspace)
                links.Add(new Link { Tag = FilrStrings.FolderEntriesString, HREF = href + "/entries" });
            links.Add(new Link { Tag = "team_members", HREF = href + "/team_members" });
            return new FilrBinder
            {
                ID = b.Id.ToString(), Title = b.Title, HREF = href, Path = PathOf(b.Id), DocType = "binder",
                EntityType = b.Workspace ? "workspace" : "folder", Family = b.Library ? "file" : "", IsLibrary = b.Library,
                IsMirrored = b.NetFolder, Permalink = m_base + "/ssf/permalink/binder/" + b.Id, Links = links,
                ParentBinder = new ParentBinder { ID = b.ParentId.ToString(), HREF = "/rest/binders/" + b.ParentId, Path = PathOf(b.ParentId) }
            };
        }

        private FilrBinderList BinderList(IEnumerable<BinderRec> binders, int first, int count)
        {
            List<BinderRec> all = binders.ToList();
            List<BinderRec> page = Page(all, first, count);
            return new FilrBinderList { BinderList = page.Select(BinderJson).ToList(), Count = page.Count, First = first, Total = all.Count };
        }

        private FilrFolderEntry EntryJson(EntryRec e)
        {
            string href = "/rest/folder_entries/" + e.Id;
            FilrFolderEntry json = new FilrFolderEntry
            {
                ID = e.Id.ToString(), HREF = href, Title = e.Title, DocType = e.IsFile ? "file" : "entry", EntityType = "folderEntry",
                Permalink = m_base + "/ssf/permalink/folderEntry/" + e.Id, TotalReplyCount = m_replies.Values.Count(r => r.EntryId == e.Id).ToString(),
                Creation = new CreationInfo { Date = e.Created, Principal = Principal(e.CreatorId) },
                Modification = new ModificationInfo { Date = e.Modified, Principal = Principal(e.ModifierId) },
                ParentBinder = new ParentBinder { ID = e.BinderId.ToString(), HREF = "/rest/binders/" + e.BinderId, Path = PathOf(e.BinderId) },
                OwningEntity = new FilrFileOwningEntity { Id = e.Id.ToString(), Href = href, Type = "folderEntry" },
                description = new Description { Format = e.DescFormat, Text = e.DescText },
                ShareList = m_shares.Where(s => s.EntryId == e.Id).Select(ShareJson).ToList(),
                Links = new List<Link>
                {
                    new Link { Tag = FilrStrings.AttachmentEntriesString, HREF = href + "/attachments" },
                    new Link { Tag = FilrStrings.RepliesString, HREF = href + "/replies" },
                    new Link { Tag = "shares", HREF = href + "/shares" }
                }
            };
            if (e.IsFile)
            {
                FileRec f = m_files[e.Id];
                json.Name = f.Name;
                json.length = f.Data.Length.ToString();
                json.Links.Add(new Link { Tag = FilrStrings.ContentString, HREF = "/rest/files/" + f.Id });
                if (f.HasThumbnail)
                    json.Links.Add(new Link { Tag = FilrStrings.ThumbnailString, HREF = "/rest/files/" + f.Id + "/thumbnail" });
            }
            return json;
        }

        // a file as a library or attachment list item: the file's id, its owning entry
        private FilrFolderEntry FileItem(FileRec f)
        {
            EntryRec e = m_entries[f.EntryId];
            FilrFolderEntry json = EntryJson(e);
            json.ID = f.Id.ToString();
            json.Name = f.Name;
            json.Title = f.Name;
            json.DocType = "file";
            json.length = f.Data.Length.ToString();
            json.Modification = new ModificationInfo { Date = f.Modified, Principal = Principal(e.ModifierId) };
            json.Links.RemoveAll(l => l.Tag == FilrStrings.ContentString || l.Tag == FilrStrings.ThumbnailString);
            json.Links.Add(new Link { Tag = FilrStrings.ContentString, HREF = "/rest/files/" + f.Id });
            if (f.HasThumbnail)
                json.Links.Add(new Link { Tag = FilrStrings.ThumbnailString, HREF = "/rest/files/" + f.Id + "/thumbnail" });
            return json;
        }

        private FilrFileList FileList(IEnumerable<FileRec> files, int first, int count)
        {
            List<FileRec> all = files.ToList();
            List<FileRec> page = Page(all, first, count);
            return new FilrFileList { Items = page.Select(FileItem).ToList(), Count = page.Count, Total = all.Count };
        }

        private FilrShare ShareJson(ShareRec s)
        {
            EntryRec e = m_entries[s.EntryId];
            string name = e.IsFile ? m_files[e.Id].Name : e.Title;
            return new FilrShare
            {
                ID = s.Id.ToString(), HREF = "/rest/shares/" + s.Id, Role = s.Role, DaysToExpire = s.DaysToExpire,
                Recipient = new Recipient { ID = s.RecipientId.ToString(), Type = s.Type, Email = s.Email },
                Access = new FilrShareAccess { Role = s.Role },
                PermaLinks = new List<Link> { new Link { Tag = s.Type == "public_link" ? "public_link" : "share", HREF = m_base + "/ssf/s/readFile/share/" + s.Id + "/" + Uri.EscapeDataString(name) } }
            };
        }

        private TeamWorksReply ReplyJson(ReplyRec r)
        {
            return new TeamWorksReply
            {
                ID = r.Id.ToString(), Title = r.Title, CommentCount = "0",
                creation_info = new CreationInfo { Date = r.Created, Principal = Principal(r.CreatorId) },
                Body = new Description { Format = "text", Text = r.Text },
                TopicId = new TeamWorksReplyParentEntry { ID = r.EntryId.ToString() }
            };
        }

        private FilrEmailAttachment MailJson(MailRec mail)
        {
            // Downloads available always equals the limit, since no download is ever counted.
            return new FilrEmailAttachment
            {
                ShareId = (int)mail.ShareId, AttachedEntity = (int)mail.EntityId, AttachmentName = mail.Name,
                AttachmentSize = mail.Data.Length, LinkDownloadLimit = mail.DownloadLimit, LinkDownloadsAvailable = mail.DownloadLimit,
                MailLink = new FilrEmailLink { Rel = "mail_link", Href = m_base + "/ssf/s/readFile/mail/" + mail.ShareId + "/" + Uri.EscapeDataString(mail.Name ?? "") }
            };
        }
    }

    // the JSON of a file list: FilrChildLibraryFiles with FilrFolderEntry items, so that both the
    // library-file and the folder-entry readers find their fields
    [System.Runtime.Serialization.DataContract]
    public class FilrFileList
    {
        [System.Runtime.Serialization.DataMember(Name = "count")]
        public int Count { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "total")]
        public int Total { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "items")]
        public List<FilrFolderEntry> Items { get; set; }
    }
}
