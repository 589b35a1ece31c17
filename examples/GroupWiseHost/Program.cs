// Example host: does what the GroupWise client does with the GroupWiseFilr COM classes
// (creates them and calls them), one action each, on the files named on the command line.
//   GroupWiseHost mail <mail.html>          sanitize, remove invisible text, strip replies
//   GroupWiseHost zip <folder> <out.zip>    zip a folder
//   GroupWiseHost filr <url> <user> <password> <file>
//                                           log in to Filr, list, upload, share, download
//   GroupWiseHost zoom <api-url> <user>     sign in to Zoom, schedule, read, edit, delete a meeting
//   GroupWiseHost webex <api-url> <user> <invitee-email>
//                                           sign in to WebEx, schedule with an invitee, edit, delete
//   GroupWiseHost teams <tenancy> <user> <participant-upn>
//                                           sign in to Microsoft, Teams event and online meeting
using System;
using System.IO;
using System.Threading;
using GroupWiseFilr;

namespace GroupWiseHost
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "mail")
            {
                string html = File.ReadAllText(args[1]);
                IHTMLSecurityClass security = new HTMLSecurityClass();
                Console.WriteLine("--- sanitized ---");
                Console.WriteLine(security.SanitizeHTML(html));
                Console.WriteLine("--- invisible text removed ---");
                Console.WriteLine(security.RemoveInvisibleText(html));
                IHTMLStripReplies strip = new HTMLStripRepliesImpl();
                Console.WriteLine("--- replies stripped ---");
                Console.WriteLine(strip.HTMLStripReplies(html));
                return 0;
            }
            if (args.Length == 3 && args[0] == "zip")
            {
                IZipFileClass zip = new ZipFileClass();
                bool ok = zip.ZipDirectory(args[1], args[2]);
                Console.WriteLine(ok ? "zipped " + args[1] + " to " + args[2] : "could not zip " + args[1]);
                return ok ? 0 : 1;
            }
            if (args.Length == 5 && args[0] == "filr")
                return Filr(args[1], args[2], args[3], args[4]);
            if (args.Length == 3 && args[0] == "zoom")
                return ZoomMeeting(args[1], args[2]);
            if (args.Length == 4 && args[0] == "webex")
                return WebExMeeting(args[1], args[2], args[3]);
            if (args.Length == 4 && args[0] == "teams")
                return TeamsMeeting(args[1], args[2], args[3]);
            Console.WriteLine("usage: GroupWiseHost mail <mail.html> | zip <folder> <out.zip> | filr <url> <user> <password> <file> | zoom <api-url> <user> | webex <api-url> <user> <invitee-email> | teams <tenancy> <user> <participant-upn>");
            return 2;
        }
    
        static int Filr(string url, string user, string password, string file)
        {
            ITeaming teaming = new Teaming();
            uint rc = teaming.Init(url, user, password, true);
            Console.WriteLine("Init: " + rc);
            if (rc != 0)
                return 1;
            long folderId = teaming.GetFolderIdOrCreate("GroupWise uploads");
            foreach (ITreeEntry folder in teaming.GetMyFilesFolders())
                Console.WriteLine("My Files folder: " + folder.Title + " (" + folder.Id + ")");
            IFileProgress progress = teaming.UploadFileAsync(folderId, file, null);
            while (!progress.IsDone())
            {
                Console.WriteLine("uploading: " + progress.GetPercentage() + "%");
                Thread.Sleep(100);
            }
            IAttachedFile uploaded = progress.getResult();
            Console.WriteLine("uploaded: " + uploaded.FileName + " (file " + uploaded.FileId + ", entry " + uploaded.Id + ")");
            Console.WriteLine("size on the server: " + teaming.GetFileEntrySize(folderId, uploaded.FileId) + " bytes");
            Console.WriteLine("public link: " + teaming.GetPublicLink(uploaded.Id, 7));
            string copy = Path.Combine(Path.GetTempPath(), "downloaded-" + uploaded.FileName);
            string error = "";
            teaming.GetEntryAttachment(uploaded.Id, uploaded.FileId, copy, ref error);
            Console.WriteLine("downloaded to " + copy + ": " + File.ReadAllText(copy));
            return 0;
        }
    
        static int ZoomMeeting(string url, string user)
        {
            IZoom zoom = new Zoom();
            string refreshToken = "";
            uint rc = zoom.Init(url);
            if (rc == 0)
                rc = zoom.Login(user, "password-that-protects-the-token", ref refreshToken);
            Console.WriteLine("Login: " + rc);
            if (rc != 0)
                return 1;
            string error = "";
            IZoomMeetingRequest request = zoom.CreateMeetingRequest();
            request.Topic = "Project kick-off";
            request.Type = 2;
            request.StartTime = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd'T'HH:00:00'Z'");
            request.Duration = 30;
            request.SettingsRequest = zoom.ZoomGetSettings(ref error, true);
            IZoomMeeting meeting = zoom.ScheduleZoomMeeting(request, ref error);
            Console.WriteLine("scheduled " + meeting.Id + ": " + meeting.JoinUrl + " (passcode " + meeting.Password + ")");
            Console.WriteLine("phone numbers: " + meeting.PhoneNumbers);
            Console.WriteLine("one tap mobile:" + meeting.OneTapMobile);
            request.Topic = "Project kick-off (moved)";
            request.Duration = 60;
            zoom.ZoomEditMeeting(meeting.Id.ToString(), request, ref error);
            IZoomMeeting read = zoom.ZoomGetMeeting(meeting.Id.ToString(), ref error);
            Console.WriteLine("after the edit: " + read.Topic + ", " + read.Duration + " minutes");
            zoom.ZoomDeleteMeeting(meeting.Id.ToString(), ref error);
            error = "";
            Console.WriteLine("after the delete: id " + zoom.ZoomGetMeeting(meeting.Id.ToString(), ref error).Id + (error != "" ? " (not found)" : ""));
            return 0;
        }
    
        static int WebExMeeting(string url, string user, string inviteeEmail)
        {
            IWebEx webex = new WebEx();
            string refreshToken = "";
            uint rc = webex.Init(url);
            webex.SetWebExOAUTHParameters("groupwise-example", "example-secret");
            if (rc == 0)
                rc = webex.Login(user, "password-that-protects-the-token", ref refreshToken);
            Console.WriteLine("Login: " + rc);
            if (rc != 0)
                return 1;
            string error = "";
            IWebExMeetingEvent request = webex.CreateMeetingRequest();
            request.title = "Design review";
            request.Start = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd'T'HH:00:00'Z'");
            request.End = DateTime.UtcNow.AddDays(1).AddHours(1).ToString("yyyy-MM-dd'T'HH:00:00'Z'");
            request.TimeZone = "UTC";
            IWebExInviteeObjectForCreateMeeting invitee = webex.CreateMeetingParticipant();
            invitee.Email = inviteeEmail;
            webex.AddMeetingParticipant(request, invitee);
            Console.WriteLine(inviteeEmail + " is a WebEx user: " + webex.WebExIsValidUser(inviteeEmail, ref error));
            IWebExMeetingEvent meeting = webex.ScheduleWebExMeeting(request, ref error);
            if (meeting == null)
            {
                Console.WriteLine("not scheduled: " + error);
                return 1;
            }
            Console.WriteLine("scheduled " + meeting.Id + ": " + meeting.WebLink + " (password " + meeting.password + ", " + meeting.PhoneNumbers + ")");
            request.End = DateTime.UtcNow.AddDays(1).AddHours(2).ToString("yyyy-MM-dd'T'HH:00:00'Z'");
            Console.WriteLine("edited: " + webex.WebExEditMeeting(meeting.Id, request, "", ref error));
            Console.WriteLine("read back: " + (webex.WebExGetMeeting(meeting.Id, "", ref error) != null ? meeting.Id : "not found"));
            webex.WebExDeleteMeeting(meeting.Id, "", ref error);
            error = "";
            Console.WriteLine("after the delete: " + (webex.WebExGetMeeting(meeting.Id, "", ref error) == null ? "not found" : "still there"));
            return 0;
        }
    
        static int TeamsMeeting(string tenancy, string user, string participantUpn)
        {
            IMSTeams teams = new MSTeams();
            string refreshToken = "";
            uint rc = teams.Init("");
            teams.SetMSTeamsOAUTHParameters(tenancy, "groupwise-example", "example-secret");
            if (rc == 0)
                rc = teams.Login(user, "password-that-protects-the-token", ref refreshToken);
            Console.WriteLine("Login: " + rc);
            if (rc != 0)
                return 1;
            string error = "";
            string start = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd'T'HH:00:00");
            string end = DateTime.UtcNow.AddDays(1).AddHours(1).ToString("yyyy-MM-dd'T'HH:00:00");
            IMSTeamsMeetingEvent calendarEvent = teams.CreateMeetingRequest();
            calendarEvent.Subject = "Team lunch";
            calendarEvent.IsOnlineMeeting = true;
            calendarEvent.AddOrganizerEmailAddressDisplayName(user, user);
            calendarEvent.AddAttendeeEmailAddressDisplayName(participantUpn, participantUpn);
            calendarEvent.AddStartTime(start);
            calendarEvent.AddEndTime(end);
            calendarEvent.AddPlainBody("See you there.");
            IMSTeamsMeetingEvent scheduledEvent = teams.ScheduleMSTeamsMeeting(calendarEvent, ref error);
            Console.WriteLine("calendar event " + scheduledEvent.Id + " with Teams link " + scheduledEvent.GetJoinUrl());

            IMSTeamsOnlineMeeting request = teams.CreateOnlineMeetingRequest();
            request.Subject = "Architecture review";
            request.StartDateTime = start + "Z";
            request.EndDateTime = end + "Z";
            IMSTeamsMeetingParticipantInfo organizer = teams.CreateMeetingParticipant();
            organizer.Upn = user;
            teams.AddMeetingParticipant(request, organizer, true);
            IMSTeamsMeetingParticipantInfo participant = teams.CreateMeetingParticipant();
            participant.Upn = participantUpn;
            teams.AddMeetingParticipant(request, participant, false);
            IMSTeamsOnlineMeeting meeting = teams.ScheduleMSTeamsOnlineMeeting(request, ref error);
            string joinId = meeting.JoinMeetingIdSettingsJoinMeetingId;
            Console.WriteLine("online meeting " + joinId + ": " + meeting.JoinWebUrl);
            request.Subject = "Architecture review (moved)";
            teams.MSTeamsEditOnlineMeeting(joinId, request, ref error);
            Console.WriteLine("read back: " + teams.MSTeamsGetOnlineMeeting(joinId, ref error).Subject);
            teams.MSTeamsDeleteMeeting(joinId, ref error);
            Console.WriteLine("deleted" + (error != "" ? ": " + error : ""));
            return 0;
        }
    }
}
