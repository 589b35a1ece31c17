// STAND-IN: the WebEx sign-in service (/webex/v1/authorize and /webex/v1/access_token) and the
// WebEx API (under /webex/v1), kept in memory. Meetings get generated ids and meeting numbers;
// a meeting scheduled in the personal room gets a PMR_ id and the room's number; the room's own
// meeting is listed under that number. Templates and personal preferences belong to the seeded
// accounts; failures answer WebExErrorResponse JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoNo;

namespace ServiceStandIns
{
    public class WebExStandIn
    {
        private class Account
        {
            public string Email, Name, RoomNumber;
            public bool RoomJoinBeforeHost, RoomAllowUnmute;
        }

        private class Invitee
        {
            public string Id, MeetingId, Email, DisplayName;
            public bool CoHost;
        }

        private readonly object m_lock = new object();
        private readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, WebExMeeting> m_meetings = new Dictionary<string, WebExMeeting>();
        private readonly Dictionary<string, string> m_owners = new Dictionary<string, string>();
        private readonly List<Invitee> m_invitees = new List<Invitee>();
        private readonly HashSet<string> m_deletedOccurrences = new HashSet<string>();
        private readonly OAuthStandIn m_oauth = new OAuthStandIn();
        private readonly Random m_random = new Random();
        private string m_base;

        // the account the stand-in's sign-in page approves; null refuses every sign-in
        public string SignInUser = "ann@example.com";

        public WebExStandIn()
        {
            m_accounts["ann@example.com"] = new Account { Email = "ann@example.com", Name = "Ann Lee", RoomNumber = "2550001111", RoomAllowUnmute = true };
            m_accounts["bob@example.com"] = new Account { Email = "bob@example.com", Name = "Bob Stone", RoomNumber = "2550002222" };
        }

        // what is stored for the meeting with that number: its title and end, and its invitees
        public string Describe(string meetingNumber)
        {
            lock (m_lock)
            {
                WebExMeeting m = m_meetings.Values.FirstOrDefault(x => x.MeetingNumber == meetingNumber && !x.Id.StartsWith("PMR_"));
                return m == null ? null : m.Title + "|" + m.End + "|" + string.Join(",", m_invitees.Where(i => i.MeetingId == m.Id).Select(i => i.Email).OrderBy(e => e));
            }
        }

        public void Handle(Exchange ex, string path)
        {
            lock (m_lock)
            {
                m_base = ex.Request.Url.GetLeftPart(UriPartial.Authority) + "/webex";
                if (path == "/v1/authorize")
                    m_oauth.Authorize(ex, SignInUser);
                else if (path == "/v1/access_token" && ex.Method == "POST")
                    m_oauth.Token(ex);
                else if (path.StartsWith("/v1/"))
                {
                    string user = m_oauth.Bearer(ex);
                    if (user == null || !m_accounts.ContainsKey(user))
                        Error(ex, 401, "The request requires a valid access token.");
                    else
                        Api(ex, m_accounts[user], path.Substring(3));
                }
                else
                    ex.Status(404);
            }
        }

        private static void Error(Exchange ex, int status, string description)
        {
            ex.Json(new WebExErrorResponse
            {
                Message = description, TrackingId = Guid.NewGuid().ToString("N"),
                Errors = new List<WebExErrorDescription> { new WebExErrorDescription { Description = description } }
            }, status);
        }

        private string RoomLink(Account a)
        {
            return m_base + "/meet/" + a.Email.Split('@')[0];
        }

        // the personal room's own meeting, listed under the room's number
        private WebExMeeting RoomMeeting(Account a)
        {
            return new WebExMeeting
            {
                Id = "PMR_" + a.RoomNumber, MeetingNumber = a.RoomNumber, Title = a.Name + "'s Personal Room", ScheduledType = "personalRoomMeeting",
                WebLink = RoomLink(a), Telephony = Telephony(a.RoomNumber), EnabledJoinBeforeHost = a.RoomJoinBeforeHost,
                AudioConnectionOptions = new WebExAudioConnectionOptions { AllowAttendeeToUnmuteSelf = a.RoomAllowUnmute }
            };
        }

        private static WebExTelephonyOptions Telephony(string number)
        {
            // Every meeting gets the same single toll number in this stub, while Webex returns the
            // call-in numbers set up for the site.
            return new WebExTelephonyOptions
            {
                AccessCode = number,
                CallInNumbers = new List<WebExCallInNumber> { new WebExCallInNumber { Label = "US Toll", CallInNumber = "+1-415-555-0199" } }
            };
        }

        private void Api(Exchange ex, Account me, string path)
        {
            string[] seg = path.Trim('/').Split('/');
            if (path == "/meetings/templates" && ex.Method == "GET")
                ex.Json(new WebExMeetingTemplateNamesList { items = Templates().Select(t => t.Item1).ToList() });
            else if (seg.Length == 3 && seg[0] == "meetings" && seg[1] == "templates" && ex.Method == "GET")
            {
                var template = Templates().FirstOrDefault(t => t.Item1.Id == seg[2]);
                if (template == null)
                    Error(ex, 404, "Template not found.");
                else
                    ex.Json(new WebExMeetingTemplate { Meeting = template.Item2 });
            }
            else if (path == "/meetingPreferences" && ex.Method == "GET")
                ex.Json(new WebExPersonalPreferenceDetails
                {
                    PersonalMeetingRoom = new WebExPersonalMeetingRoomOptions { PersonalMeetingRoomLink = RoomLink(me), EnabledAutoLock = true, AutoLockMinutes = 10, Telephony = Telephony(me.RoomNumber) },
                    SchedulingOptions = new WebExSchedulingOptions { EnabledJoinBeforeHost = true, JoinBeforeHostMinutes = 5 }
                });
            else if (path == "/people" && ex.Method == "GET")
                ex.Json(new WebExPersonList { Items = m_accounts.ContainsKey(ex.Query("email") ?? "") ? new List<WebExPerson> { new WebExPerson() } : new List<WebExPerson>() });
            else if (path == "/meetings" && ex.Method == "POST")
                Create(ex, me, ex.BodyJson<WebExMeeting>());
            else if (path == "/meetings" && ex.Method == "GET")
            {
                // With no meetingNumber query this stub lists nothing, since every stored meeting
                // has a number. Webex instead lists the user's meetings.
                List<MeetingSeriesObjectForListMeeting> items = m_meetings.Values
                    .Where(m => m_owners[m.Id] == me.Email && m.MeetingNumber == ex.Query("meetingNumber") && !m.Id.StartsWith("PMR_")).Select(ListItem).ToList();
                if (ex.Query("meetingNumber") == me.RoomNumber)
                    items.Add(ListItem(RoomMeeting(me)));
                ex.Json(new WebExMeetingL1 { Items = items });
            }
            else if (seg.Length == 2 && seg[0] == "meetings")
                Meeting(ex, me, seg[1]);
            else if (path == "/meetingInvitees" && ex.Method == "GET")
                ex.Json(new WebExGetInviteeObjectList
                {
                    Items = m_invitees.Where(i => i.MeetingId == ex.Query("meetingId"))
                        .Select(i => new WebExGetInviteeObject { Id = i.Id, Email = i.Email, CoHost = i.CoHost }).ToList()
                });
            else if (path == "/meetingInvitees" && ex.Method == "POST")
            {
                WebExCreateInviteeObject body = ex.BodyJson<WebExCreateInviteeObject>();
                if (body == null || !m_meetings.ContainsKey(body.MeetingId ?? "") || string.IsNullOrEmpty(body.Email))
                    Error(ex, 400, "A meeting id and an email are required.");
                else
                {
                    Invitee added = AddInvitee(body.MeetingId, body);
                    ex.Json(new WebExGetInviteeObject { Id = added.Id, Email = added.Email, CoHost = added.CoHost });
                }
            }
            else if (seg.Length == 2 && seg[0] == "meetingInvitees" && ex.Method == "DELETE")
            {
                if (m_invitees.RemoveAll(i => i.Id == seg[1]) == 0)
                    Error(ex, 404, "Invitee not found.");
                else
                    ex.Status(204);
            }
            else
                Error(ex, 404, "Not found.");
        }

        private List<Tuple<WebExMeetingTemplateName, WebExMeeting>> Templates()
        {
            return new List<Tuple<WebExMeetingTemplateName, WebExMeeting>>
            {
                Tuple.Create(new WebExMeetingTemplateName { Id = "tpl-standard", Name = "Standard meeting", IsStandard = true },
                    new WebExMeeting { TemplateId = "tpl-standard", EnabledJoinBeforeHost = false, UnlockedMeetingJoinSecurity = "allowJoinWithLobby" }),
                Tuple.Create(new WebExMeetingTemplateName { Id = "tpl-default", Name = "Default meeting", IsDefault = true },
                    new WebExMeeting { TemplateId = "tpl-default", EnabledJoinBeforeHost = true, JoinBeforeHostMinutes = 10 }),
                Tuple.Create(new WebExMeetingTemplateName { Id = "tpl-team", Name = "Team sync" },
                    new WebExMeeting { TemplateId = "tpl-team", EnabledAutoRecordMeeting = true, EnableAutomaticLock = true, AutomaticLockMinutes = 5 })
            };
        }

        private Invitee AddInvitee(string meetingId, WebExInviteeObjectForCreateMeeting body)
        {
            Invitee i = new Invitee { Id = Guid.NewGuid().ToString("N"), MeetingId = meetingId, Email = body.Email, DisplayName = body.DisplayName, CoHost = body.CoHost };
            m_invitees.Add(i);
            return i;
        }

        private void Create(Exchange ex, Account me, WebExMeeting m)
        {
            DateTime start, end;
            if (m == null || string.IsNullOrEmpty(m.Title))
            {
                Error(ex, 400, "The title is required.");
                return;
            }
            if (!DateTime.TryParse(m.Start, out start) || !DateTime.TryParse(m.End, out end) || end <= start)
            {
                Error(ex, 400, "The end of the meeting must be after its start.");
                return;
            }
            bool room = m.ScheduledType == "personalRoomMeeting";
            string id = (room ? "PMR_" : "") + Guid.NewGuid().ToString("N");
            m.Id = id;
            m.MeetingNumber = room ? me.RoomNumber : ((long)(m_random.NextDouble() * 9000000000) + 1000000000).ToString();
            m.WebLink = room ? RoomLink(me) : m_base + "/j.php?MTID=" + id;
            m.HostEmail = me.Email;
            m.HostDisplayName = me.Name;
            m.MeetingType = string.IsNullOrEmpty(m.Recurrence) ? "meeting" : "meetingSeries";
            m.Password = m.ExcludePassword ? null : "Wx" + m_random.Next(100000, 999999);
            m.Telephony = Telephony(m.MeetingNumber);
            if (m.Invitees != null)
                foreach (WebExInviteeObjectForCreateMeeting invitee in m.Invitees)
                    AddInvitee(id, invitee);
            m.Invitees = null;
            m_meetings[id] = m;
            m_owners[id] = me.Email;
            ex.Json(m);
        }

        private MeetingSeriesObjectForListMeeting ListItem(WebExMeeting m)
        {
            MeetingSeriesObjectForListMeeting item = Exchange.ReadJson<MeetingSeriesObjectForListMeeting>(Exchange.WriteJson(m));
            item.MeetingSeriesId = string.IsNullOrEmpty(m.Recurrence) ? null : m.Id;
            return item;
        }

        private void Meeting(Exchange ex, Account me, string id)
        {
            string seriesId = id.Contains("_") && !id.StartsWith("PMR_") ? id.Substring(0, id.IndexOf('_')) : id;
            WebExMeeting m;
            if (!m_meetings.TryGetValue(seriesId, out m) || m_owners[seriesId] != me.Email || m_deletedOccurrences.Contains(id)
                || (seriesId != id && string.IsNullOrEmpty(m.Recurrence)))
            {
                Error(ex, 404, "Meeting not found: " + id);
                return;
            }
            if (ex.Method == "GET")
            {
                WebExMeeting copy = Exchange.ReadJson<WebExMeeting>(Exchange.WriteJson(m));
                copy.Id = id;
                ex.Json(copy);
            }
            else if (ex.Method == "DELETE")
            {
                if (seriesId != id)
                    m_deletedOccurrences.Add(id);
                else
                {
                    m_meetings.Remove(id);
                    m_invitees.RemoveAll(i => i.MeetingId == id);
                }
                ex.Status(204);
            }
            else if (ex.Method == "PUT")
            {
                WebExMeeting body = ex.BodyJson<WebExMeeting>();
                DateTime start, end;
                if (body.Start != null && body.End != null && (!DateTime.TryParse(body.Start, out start) || !DateTime.TryParse(body.End, out end) || end <= start))
                {
                    Error(ex, 400, "The end of the meeting must be after its start.");
                    return;
                }
                m.Title = body.Title ?? m.Title;
                m.Agenda = body.Agenda ?? m.Agenda;
                m.Start = body.Start ?? m.Start;
                m.End = body.End ?? m.End;
                m.Timezone = body.Timezone ?? m.Timezone;
                m.Recurrence = body.Recurrence ?? m.Recurrence;
                m.EnabledJoinBeforeHost = body.EnabledJoinBeforeHost;
                m.JoinBeforeHostMinutes = body.JoinBeforeHostMinutes;
                m.UnlockedMeetingJoinSecurity = body.UnlockedMeetingJoinSecurity ?? m.UnlockedMeetingJoinSecurity;
                m.AudioConnectionOptions = body.AudioConnectionOptions ?? m.AudioConnectionOptions;
                ex.Json(m);
            }
            else
                Error(ex, 405, "Method not allowed.");
        }
    }
}
