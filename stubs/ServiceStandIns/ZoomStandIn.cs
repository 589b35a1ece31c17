// STAND-IN: the Zoom sign-in service (OAuth authorize and token, under /zoom/oauth) and the Zoom
// API (under /zoom/v2), kept in memory. Authorize signs in the account in SignInUser at once and
// redirects to the redirect_uri with a fresh code; the token endpoint checks the code, the
// redirect_uri and the PKCE verifier, and issues fresh access and refresh tokens. Meetings get
// generated ids; their invitation text is built from the stored meeting.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using JalvoNo;

namespace ServiceStandIns
{
    public class ZoomStandIn
    {
        private class Account
        {
            public string Id, Email;
            public long Pmi;
            public int Type;
            public List<string> Schedulers = new List<string>();
            public ZoomUserSettingsMeetings Settings;
            public bool MeetingAuthentication;
        }

        private class Stored
        {
            public ZoomMeeting Meeting;
            public string Owner;
            public bool Deleted;
            public Dictionary<string, ZoomMeeting> Occurrences = new Dictionary<string, ZoomMeeting>();
            public HashSet<string> DeletedOccurrences = new HashSet<string>();
        }

        private readonly object m_lock = new object();
        private readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Stored> m_meetings = new Dictionary<string, Stored>();
        private readonly OAuthStandIn m_oauth = new OAuthStandIn();
        private readonly Random m_random = new Random();
        private string m_base;

        // the account the stand-in's sign-in page approves; null refuses every sign-in
        public string SignInUser = "ann@example.com";

        public ZoomStandIn()
        {
            AddAccount("ann@example.com", 2, 8005550101, true);
            AddAccount("bob@example.com", 1, 8005550102, false).Schedulers.Add("ann@example.com");
        }

        private Account AddAccount(string email, int type, long pmi, bool waitingRoom)
        {
            Account a = new Account
            {
                Id = "zu" + (m_accounts.Count + 1), Email = email, Pmi = pmi, Type = type,
                Settings = new ZoomUserSettingsMeetings
                {
                    ScheduleMeeting = new ScheduleMeetingObject
                    {
                        HostVideo = true, JoinBeforeHost = !waitingRoom, RequirePasswordForSchedulingNewMeetings = true,
                        RequirePasswordForPMIMeetings = "jbh_only", PMIPassword = "pmi" + pmi % 1000
                    },
                    InMeeting = new InMeetingSettings { WaitingRoom = waitingRoom },
                    Recording = new RecordingObject { AutoRecording = "none" }
                },
                MeetingAuthentication = waitingRoom
            };
            m_accounts[email] = a;
            return a;
        }

        public void Handle(Exchange ex, string path)
        {
            lock (m_lock)
            {
                m_base = ex.Request.Url.GetLeftPart(UriPartial.Authority) + "/zoom";
                if (path == "/oauth/authorize")
                    m_oauth.Authorize(ex, SignInUser);
                else if (path == "/oauth/token" && ex.Method == "POST")
                    m_oauth.Token(ex);
                else if (path.StartsWith("/v2/"))
                {
                    string user = m_oauth.Bearer(ex);
                    if (user == null || !m_accounts.ContainsKey(user))
                        ex.Json(new ZoomError { Code = 124, Message = "Invalid access token." }, 401);
                    else
                        Api(ex, m_accounts[user], path.Substring(3));
                }
                else
                    ex.Status(404);
            }
        }

        private Account Lookup(Account me, string id)
        {
            return id == "me" ? me : m_accounts.Values.FirstOrDefault(a => a.Id == id || a.Email == id);
        }

        private void Api(Exchange ex, Account me, string path)
        {
            string[] seg = path.Trim('/').Split('/');
            string occurrence = ex.Query("occurrence_id");
            if (seg[0] == "users" && seg.Length >= 2 && Lookup(me, seg[1]) != null)
            {
                Account user = Lookup(me, seg[1]);
                if (seg.Length == 2 && ex.Method == "GET")
                    ex.Json(new ZoomUser { Id = user.Id, Email = user.Email, PMI = user.Pmi, type = user.Type });
                else if (seg.Length == 3 && seg[2] == "settings" && ex.Query("option") == "meeting_authentication")
                    ex.Json(new ZoomUserSettingsAuthentication { MeetingAuthentication = user.MeetingAuthentication });
                else if (seg.Length == 3 && seg[2] == "settings")
                    ex.Json(user.Settings);
                else if (seg.Length == 3 && seg[2] == "schedulers")
                    ex.Json(new ZoomUserSchedulers
                    {
                        Users = m_accounts.Values.Where(a => a.Schedulers.Contains(user.Email))
                            .Select(a => new ZoomUserScheduler { Email = a.Email, Id = a.Id, PMI = a.Pmi }).ToList()
                    });
                else if (seg.Length == 3 && seg[2] == "meetings" && ex.Method == "POST")
                    Create(ex, user, ex.BodyJson<ZoomMeetingRequest>());
                else
                    NotFound(ex, "Not found");
                return;
            }
            Stored stored;
            if (seg[0] != "meetings" || seg.Length < 2 || !m_meetings.TryGetValue(seg[1], out stored) || stored.Owner != me.Email)
            {
                NotFound(ex, "Meeting does not exist: " + (seg.Length > 1 ? seg[1] : ""));
                return;
            }
            if (seg.Length == 3 && seg[2] == "status" && ex.Method == "PUT")
            {
                ZoomStatusRequest status = ex.BodyJson<ZoomStatusRequest>();
                if (status == null || status.Action != "recover" || !stored.Deleted)
                    ex.Json(new ZoomError { Code = 300, Message = "Only a deleted meeting can be recovered." }, 400);
                else
                {
                    stored.Deleted = false;
                    ex.Status(204);
                }
                return;
            }
            if (stored.Deleted || (occurrence != null && (!stored.Occurrences.ContainsKey(occurrence) || stored.DeletedOccurrences.Contains(occurrence))))
            {
                NotFound(ex, "Meeting does not exist: " + seg[1]);
                return;
            }
            ZoomMeeting target = occurrence != null ? stored.Occurrences[occurrence] : stored.Meeting;
            if (seg.Length == 3 && seg[2] == "invitation" && ex.Method == "GET")
                ex.Json(new ZoomMeetingInvitation { Invitation = Invitation(target) });
            else if (seg.Length == 2 && ex.Method == "GET")
                ex.Json(target);
            else if (seg.Length == 2 && ex.Method == "DELETE")
            {
                if (occurrence != null)
                    stored.DeletedOccurrences.Add(occurrence);
                else
                    stored.Deleted = true;
                ex.Status(204);
            }
            else if (seg.Length == 2 && ex.Method == "PATCH")
            {
                Apply(target, ex.BodyJson<ZoomMeetingRequest>());
                ex.Status(204);
            }
            else
                NotFound(ex, "Not found");
        }

        private static void NotFound(Exchange ex, string message)
        {
            ex.Json(new ZoomError { Code = 3001, Message = message }, 404);
        }

        private void Create(Exchange ex, Account user, ZoomMeetingRequest req)
        {
            Account host = user;
            if (!string.IsNullOrEmpty(req.ScheduleFor))
            {
                host = m_accounts.ContainsKey(req.ScheduleFor) ? m_accounts[req.ScheduleFor] : null;
                if (host == null || !host.Schedulers.Contains(user.Email))
                {
                    ex.Json(new ZoomError { Code = 1001, Message = "You cannot schedule meetings for " + req.ScheduleFor }, 400);
                    return;
                }
            }
            long id = (long)(m_random.NextDouble() * 9000000000) + 1000000000;
            ZoomMeeting m = new ZoomMeeting
            {
                Id = id, HostEmail = host.Email, CreatedAt = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"), Timezone = "UTC",
                Pmi = host.Pmi, JoinUrl = m_base + "/j/" + id, StartUrl = m_base + "/s/" + id,
                Password = req.DefaultPassword ? ((id * 7919) % 1000000).ToString("D6") : ""
            };
            Apply(m, req);
            if (m.Settings == null)
                m.Settings = new ZoomSettingsObject();
            // Every meeting gets the same two fixed dial-in numbers, where real Zoom lists the
            // numbers set up for the host's account.
            m.Settings.GlobalDialInNumbers = new List<ZoomGlobalDialInNumber>
            {
                new ZoomGlobalDialInNumber { Country = "US", City = "New York", Number = "+1 646 555 0100" },
                new ZoomGlobalDialInNumber { Country = "DE", Number = "+49 69 5555 0100" }
            };
            Stored stored = new Stored { Meeting = m, Owner = user.Email };
            if (m.Type == 8 && m.Recurrence != null)
            {
                DateTime start;
                DateTime.TryParse(m.StartTime, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out start);
                int interval = Math.Max(m.Recurrence.RepeatInterval, 1);
                // Weekly recurrence ignores weekly_days and simply steps 7 days from the start,
                // monthly ignores monthly_day and steps whole months, and end_date_time is
                // ignored, so only end_times limits the count; real Zoom honours all of these
                // fields.
                int days = m.Recurrence.Type == 2 ? 7 : 1;
                for (int i = 0; i < Math.Max(m.Recurrence.EndTimes, 1); i++)
                {
                    DateTime when = m.Recurrence.Type == 3 ? start.AddMonths(i * interval) : start.AddDays(i * interval * days);
                    string occurrenceId = ((long)(when - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
                    ZoomMeeting copy = Copy(m);
                    copy.StartTime = when.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
                    stored.Occurrences[occurrenceId] = copy;
                }
                // The occurrence entries are left empty, without the occurrence_id, start_time,
                // duration and status that real Zoom returns for each occurrence, so callers
                // cannot read occurrence ids from this reply.
                m.Occurrences = stored.Occurrences.Keys.Select(k => new ZoomOccurrenceObjects()).ToList();
            }
            m_meetings[id.ToString()] = stored;
            ex.Json(m, 201);
        }

        private static ZoomMeeting Copy(ZoomMeeting m)
        {
            return Exchange.ReadJson<ZoomMeeting>(Exchange.WriteJson(m));
        }

        private static void Apply(ZoomMeeting m, ZoomMeetingRequest req)
        {
            if (req == null)
                return;
            m.Topic = req.Topic ?? m.Topic;
            m.StartTime = req.StartTime ?? m.StartTime;
            m.Agenda = req.Agenda ?? m.Agenda;
            if (req.Duration > 0)
                m.Duration = req.Duration;
            if (req.Type > 0)
                m.Type = req.Type;
            m.Recurrence = req.Recurrence ?? m.Recurrence;
            if (req.Settings != null)
            {
                List<ZoomGlobalDialInNumber> numbers = m.Settings != null ? m.Settings.GlobalDialInNumbers : null;
                m.Settings = req.Settings;
                m.Settings.GlobalDialInNumbers = numbers;
            }
        }

        private string Invitation(ZoomMeeting m)
        {
            string pw = string.IsNullOrEmpty(m.Password) ? "" : "*" + m.Password + "#";
            StringBuilder text = new StringBuilder();
            text.Append(m.HostEmail + " is inviting you to a scheduled Zoom meeting.\r\n\r\n");
            text.Append("Topic: " + m.Topic + "\r\nTime: " + m.StartTime + " " + m.Timezone + "\r\n\r\n");
            text.Append("Join Zoom Meeting\r\n" + m.JoinUrl + "\r\n\r\nMeeting ID: " + m.Id + "\r\n");
            if (!string.IsNullOrEmpty(m.Password))
                text.Append("Passcode: " + m.Password + "\r\n");
            text.Append("\r\n---\r\n\r\nOne tap mobile\r\n");
            foreach (ZoomGlobalDialInNumber n in m.Settings.GlobalDialInNumbers)
                text.Append(n.Number.Replace(" ", "") + ",," + m.Id + "#,,,," + pw + " " + n.Country + (n.City != null ? " (" + n.City + ")" : "") + "\r\n");
            text.Append("\r\n---\r\n\r\nDial by your location\r\n");
            foreach (ZoomGlobalDialInNumber n in m.Settings.GlobalDialInNumbers)
                text.Append("\t" + n.Number + " " + n.Country + "\r\n");
            return text.ToString();
        }
    }

    [System.Runtime.Serialization.DataContract]
    public class ZoomError
    {
        [System.Runtime.Serialization.DataMember(Name = "code")]
        public int Code { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
