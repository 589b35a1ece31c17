// STAND-IN: the Microsoft sign-in service (/mslogin/{tenancy}/oauth2/v2.0/authorize and token)
// and the Microsoft Graph calls of the Teams classes (under /graph/v1.0), kept in memory:
// calendar events with an online meeting join URL, online meetings created, looked up by their
// join meeting id, edited and deleted, and the calendars of the seeded users. The tenant's
// meeting policy locks some values (forced); unlocked ones are echoed as they were asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using JalvoNo;

namespace ServiceStandIns
{
    public class GraphStandIn
    {
        private readonly object m_lock = new object();
        private readonly Dictionary<string, MSTeamsOnlineMeeting> m_meetings = new Dictionary<string, MSTeamsOnlineMeeting>();
        private readonly Dictionary<string, string> m_owners = new Dictionary<string, string>();
        private readonly Dictionary<string, MSTeamsMeetingEvent> m_events = new Dictionary<string, MSTeamsMeetingEvent>();
        private readonly OAuthStandIn m_oauth = new OAuthStandIn();
        private readonly Random m_random = new Random();
        private readonly Dictionary<string, string> m_names = new Dictionary<string, string>
        {
            { "ann@example.com", "Ann Lee" }, { "bob@example.com", "Bob Stone" }, { "carol@example.com", "Carol Diaz" }
        };
        private string m_base;

        // the account the stand-in's sign-in page approves; null refuses every sign-in
        public string SignInUser = "ann@example.com";

        // the tenant's policy: meetings are never recorded automatically and always need a passcode
        public const bool LockedRecordAutomatically = false;
        public const bool LockedPasscodeRequired = true;

        public void Handle(Exchange ex, string path, bool login)
        {
            lock (m_lock)
            {
                m_base = ex.Request.Url.GetLeftPart(UriPartial.Authority);
                if (login && Regex.IsMatch(path, @"^/[^/]+/oauth2/v2\.0/authorize$"))
                    m_oauth.Authorize(ex, SignInUser);
                else if (login && Regex.IsMatch(path, @"^/[^/]+/oauth2/v2\.0/token$") && ex.Method == "POST")
                    m_oauth.Token(ex);
                else if (!login)
                {
                    string user = m_oauth.Bearer(ex);
                    if (user == null)
                        Error(ex, 401, "InvalidAuthenticationToken", "Access token is empty or invalid.");
                    else
                        Api(ex, user, path);
                }
                else
                    ex.Status(404);
            }
        }

        private static void Error(Exchange ex, int status, string code, string message)
        {
            ex.Send(status, "application/json", System.Text.Encoding.UTF8.GetBytes("{\"error\":{\"code\":\"" + code + "\",\"message\":\"" + message + "\"}}"));
        }

        private MSTeamsMeetingParticipantInfo Participant(string upn, string role)
        {
            return new MSTeamsMeetingParticipantInfo
            {
                Upn = upn, Role = role,
                Identity = new MSTeamsIdentitySet { User = new MSTeamsIdentity { Id = upn, DisplayName = m_names.ContainsKey(upn) ? m_names[upn] : upn } }
            };
        }

        private void Api(Exchange ex, string user, string path)
        {
            Match m;
            if (path == "/me/calendars" && ex.Method == "GET")
                ex.Json(new MSTeamsCalendars
                {
                    Value = m_names.Keys.Select(owner => new MSTeamsCalendar
                    {
                        Id = "cal-" + owner.Split('@')[0], Name = owner == user ? "Calendar" : m_names[owner], IsDefaultCalendar = owner == user,
                        CanEdit = owner == user || owner == "bob@example.com",
                        Owner = new MSTeamsMeetingEventAttendeeNameAddress { Address = owner, DisplayName = m_names[owner] }
                    }).ToList()
                });
            else if (path == "/me/events" && ex.Method == "POST")
            {
                MSTeamsMeetingEvent ev = ex.BodyJson<MSTeamsMeetingEvent>();
                if (ev == null || ev.Start == null || ev.End == null || string.IsNullOrEmpty(ev.Subject))
                {
                    Error(ex, 400, "ErrorInvalidRequest", "An event needs a subject, a start and an end.");
                    return;
                }
                ev.Id = "evt-" + Guid.NewGuid().ToString("N");
                if (ev.IsOnlineMeeting)
                {
                    MSTeamsOnlineMeeting meeting = NewMeeting(user, new MSTeamsOnlineMeeting { Subject = ev.Subject, StartDateTime = ev.Start.DateTime, EndDateTime = ev.End.DateTime });
                    ev.OnlineMeeting = new MSTeamsMeetingEventOnlineMeetingInfo { JoinUrl = meeting.JoinWebUrl, ConferenceId = meeting.JoinMeetingIdSettings.JoinMeetingId };
                }
                m_events[ev.Id] = ev;
                ex.Json(ev, 201);
            }
            else if (path == "/me/onlineMeetings" && ex.Method == "POST")
                ex.Json(NewMeeting(user, ex.BodyJson<MSTeamsOnlineMeeting>() ?? new MSTeamsOnlineMeeting()), 201);
            else if (path == "/me/onlineMeetings" && ex.Method == "GET")
            {
                Match filter = Regex.Match(ex.Query("$filter") ?? "", @"^joinMeetingIdSettings/joinMeetingId eq '([^']*)'$");
                if (!filter.Success)
                    Error(ex, 400, "BadRequest", "Filter by joinMeetingIdSettings/joinMeetingId.");
                else
                    ex.Json(new MSTeamsOnlineMeetingListOfOne
                    {
                        value = m_meetings.Values.Where(x => m_owners[x.Id] == user && x.JoinMeetingIdSettings.JoinMeetingId == filter.Groups[1].Value).ToList()
                    });
            }
            else if ((m = Regex.Match(path, @"^/me/onlineMeetings/([^/]+)$")).Success)
            {
                MSTeamsOnlineMeeting meeting;
                if (!m_meetings.TryGetValue(m.Groups[1].Value, out meeting) || m_owners[meeting.Id] != user)
                    Error(ex, 404, "NotFound", "The online meeting was not found.");
                else if (ex.Method == "GET")
                    ex.Json(meeting);
                else if (ex.Method == "DELETE")
                {
                    m_meetings.Remove(meeting.Id);
                    ex.Status(204);
                }
                else if (ex.Method == "PATCH")
                {
                    Apply(meeting, ex.BodyJson<MSTeamsOnlineMeeting>(), user);
                    ex.Json(meeting);
                }
                else
                    Error(ex, 405, "MethodNotAllowed", "Method not allowed.");
            }
            else
                Error(ex, 404, "NotFound", "Resource not found.");
        }

        private MSTeamsOnlineMeeting NewMeeting(string user, MSTeamsOnlineMeeting request)
        {
            string id = Guid.NewGuid().ToString("N");
            MSTeamsOnlineMeeting meeting = new MSTeamsOnlineMeeting
            {
                Id = id, CreationDateTime = DateTime.UtcNow.ToString("o"),
                JoinWebUrl = m_base + "/teams/l/meetup-join/" + id,
                JoinMeetingIdSettings = new MSTeamsJoinMeetingIdSettings { JoinMeetingId = ((long)(m_random.NextDouble() * 900000000000) + 100000000000).ToString() },
                LobbyBypassSettings = new MSTeamsLobbyBypassSettings { Scope = "organization" },
                AllowAttendeeToEnableCamera = true, AllowAttendeeToEnableMic = true
            };
            Apply(meeting, request, user);
            m_meetings[id] = meeting;
            m_owners[id] = user;
            return meeting;
        }

        // takes what was asked for; the locked policy values are forced
        private void Apply(MSTeamsOnlineMeeting meeting, MSTeamsOnlineMeeting request, string user)
        {
            if (request == null)
                return;
            meeting.Subject = request.Subject ?? meeting.Subject;
            meeting.StartDateTime = request.StartDateTime ?? meeting.StartDateTime;
            meeting.EndDateTime = request.EndDateTime ?? meeting.EndDateTime;
            // A PATCH body that leaves these three flags out sets them to false in this stub,
            // whereas a Graph PATCH changes only the properties the body actually carries.
            meeting.AllowAttendeeToEnableCamera = request.AllowAttendeeToEnableCamera;
            meeting.AllowAttendeeToEnableMic = request.AllowAttendeeToEnableMic;
            meeting.AllowParticipantsToChangeName = request.AllowParticipantsToChangeName;
            meeting.RecordAutomatically = LockedRecordAutomatically;
            if (request.LobbyBypassSettings != null && request.LobbyBypassSettings.Scope != null)
                meeting.LobbyBypassSettings.Scope = request.LobbyBypassSettings.Scope;
            meeting.JoinMeetingIdSettings.IsPasscodeRequired = LockedPasscodeRequired;
            meeting.JoinMeetingIdSettings.Passcode = "pc" + meeting.Id.Substring(0, 6);
            MSTeamsMeetingParticipants asked = request.Participants;
            meeting.Participants = new MSTeamsMeetingParticipants
            {
                Organizer = Participant(user, "presenter"),
                Attendees = asked != null && asked.Attendees != null
                    ? asked.Attendees.Select(a => Participant(a.Upn, a.Role ?? "attendee")).ToList()
                    : (meeting.Participants != null ? meeting.Participants.Attendees : new List<MSTeamsMeetingParticipantInfo>())
            };
        }
    }
}
