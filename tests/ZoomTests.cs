/*
 * Checks the Zoom client against the in-process server: sign-in with a password or an encrypted
 * refresh token, account settings and schedulers, plain and recurring meetings, and edit, delete
 * and undelete of a meeting or of one occurrence. The calls ending in 2 take a second id naming
 * one occurrence of a series, as epoch milliseconds. The sign-in test clears the server's
 * SignInUser and restores it in finally, because all tests share that server.
 */
using System;
using GroupWiseFilr;
using Xunit;

namespace Tests
{
    public class ZoomTests
    {
        /// <summary>
        /// Zoom needs only the API address in Init before Login, with no OAuth parameters set
        /// first.
        /// </summary>
        private static IZoom Login(ref string refreshToken, string password = "pw")
        {
            IZoom zoom = new Zoom();
            Assert.Equal(0u, zoom.Init(StandIns.ZoomApiUrl));
            Assert.Equal(0u, zoom.Login("ann", password, ref refreshToken));
            return zoom;
        }

        private static IZoom Login()
        {
            string refreshToken = "";
            return Login(ref refreshToken);
        }

        /// <summary>
        /// Builds a request with a 45-minute duration and settings that require a password and turn
        /// host video on. Callers change single fields afterwards.
        /// </summary>
        private static IZoomMeetingRequest Request(IZoom zoom, string topic)
        {
            IZoomMeetingRequest request = zoom.CreateMeetingRequest();
            request.Topic = topic;
            request.Type = 2;
            request.StartTime = "2027-03-01T09:00:00Z";
            request.Duration = 45;
            request.Agenda = "Plan the launch";
            IZoomSettings settings = zoom.CreateZoomSettings();
            settings.RequirePasswordForScheduledMeetings = true;
            settings.HostVideo = true;
            request.SettingsRequest = settings;
            return request;
        }

        [Fact]
        public void Z1_SignInKeepsAnEncryptedRefreshTokenThatLogsInAgain()
        {
            string refreshToken = "", umlautToken = "";
            Login(ref refreshToken, "secret");
            Login(ref umlautToken, "Kennwört");
            Assert.NotEqual("", refreshToken);
            string stored = refreshToken;
            StandIns.Server.Zoom.SignInUser = null;
            try
            {
                IZoom again = Login(ref refreshToken, "secret");
                // Logging in from the kept token writes a different token back through the ref
                // argument, so the caller has to store the new one.
                Assert.NotEqual(stored, refreshToken);
                string error = "";
                // The login made from the refreshed token can read settings, and the PMI matches
                // the one the server holds.
                Assert.Equal(8005550101L.ToString(), again.ZoomGetSettings(ref error, true).PMI);
                string revoked = "GWRevokeToken";
                IZoom zoom = new Zoom();
                zoom.Init(StandIns.ZoomApiUrl);
                Assert.Equal(Zoom.ERROR_CREDENTIALS, zoom.Login("ann", "secret", ref revoked));
                // On ERROR_CREDENTIALS, the ref token is cleared to an empty string.
                Assert.Equal("", revoked);
                IZoom unset = new Zoom();
                // Init answers 1 for a string that is not a URL, and Login on that object then
                // returns ERROR_WEB.
                Assert.Equal(1u, unset.Init("no address"));
                Assert.Equal(Zoom.ERROR_WEB, unset.Login("ann", "secret", ref stored));
                // a token kept for a password with non-ASCII letters is encrypted: only that password opens it
                string copy = umlautToken;
                Assert.Equal(Zoom.ERROR_CREDENTIALS, zoom.Login("ann", "another", ref copy));
                Login(ref umlautToken, "Kennwört");
            }
            finally
            {
                StandIns.Server.Zoom.SignInUser = "ann@example.com";
            }
        }

        [Fact]
        public void Z2_SettingsAndSchedulers()
        {
            IZoom zoom = Login();
            string error = "";
            IZoomSettings settings = zoom.ZoomGetSettings(ref error, true);
            Assert.True(settings.WaitingRoom);
            Assert.True(settings.MeetingAuthentication);
            Assert.True(settings.RequirePasswordForScheduledMeetings);
            Assert.Equal("jbh_only", settings.RequirePasswordForPMIMeetings);
            Assert.Equal("none", settings.AutoRecording);
            IZoomSettings bobs = zoom.ZoomGetSettingsForUser("bob@example.com", ref error);
            Assert.False(bobs.WaitingRoom);
            Assert.Equal("8005550102", bobs.PMI);
            Assert.Equal(1, zoom.ZoomGetUserSchedulerCount(ref error));
            Assert.Equal("bob@example.com", zoom.ZoomGetUserScheduler(0, ref error));
            Assert.True(zoom.ZoomCanScheduleMeetingFor("bob@example.com", ref error));
            Assert.False(zoom.ZoomCanScheduleMeetingFor("carol@example.com", ref error));
            string pmi = "";
            zoom.ZoomGetPMI("bob@example.com", ref pmi);
            Assert.Equal("8005550102", pmi);
        }

        [Fact]
        public void Z3_ScheduleAMeetingAndReadItsInvitation()
        {
            IZoom zoom = Login();
            string error = "";
            IZoomMeeting meeting = zoom.ScheduleZoomMeeting(Request(zoom, "Launch review"), ref error);
            Assert.Equal("", error);
            Assert.Equal("Launch review", meeting.Topic);
            Assert.Equal(45, meeting.Duration);
            Assert.EndsWith("/j/" + meeting.Id, meeting.JoinUrl);
            // The server's meeting password is six characters long and reappears in the one-tap
            // string below.
            Assert.Equal(6, meeting.Password.Length);
            // Dial-in numbers come back joined by ';' with their country labels.
            Assert.Equal("+1 646 555 0100 US (New York);+49 69 5555 0100 DE", meeting.PhoneNumbers);
            // The one-tap form is the first number without spaces, two commas, the id and '#',
            // four commas, '*', the password and '#'. For example, +1 646 555 0100 becomes
            // +16465550100,,<id>#,,,,*<password>#.
            Assert.Contains("+16465550100,," + meeting.Id + "#,,,,*" + meeting.Password + "#", meeting.OneTapMobile);

            IZoomMeetingRequest weekly = Request(zoom, "Stand-up");
            weekly.Type = 8;
            weekly.RecurrenceType = 2;
            weekly.WeeklyDays = "2";
            weekly.EndTimes = 3;
            IZoomMeeting series = zoom.ScheduleZoomMeeting(weekly, ref error);
            // The recurrence fields read back through ZoomGetRecurrenceOptions must equal the ones
            // sent with the series.
            IZoomMeetingRequest options = zoom.ZoomGetRecurrenceOptions(series.Id.ToString(), ref error);
            Assert.Equal(2, options.RecurrenceType);
            Assert.Equal(3, options.EndTimes);
            Assert.Equal("2", options.WeeklyDays);
        }

        [Fact]
        public void Z4_GetEditDeleteAndUndeleteAMeetingAndAnOccurrence()
        {
            IZoom zoom = Login();
            string error = "";
            IZoomMeeting meeting = zoom.ScheduleZoomMeeting(Request(zoom, "Budget"), ref error);
            string id = meeting.Id.ToString();
            IZoomMeetingRequest change = Request(zoom, "Budget, final");
            change.Duration = 90;
            zoom.ZoomEditMeeting(id, change, ref error);
            IZoomMeeting read = zoom.ZoomGetMeeting(id, ref error);
            Assert.Equal("Budget, final", read.Topic);
            Assert.Equal(90, read.Duration);
            Assert.True(read.SettingsRequest.RequirePasswordForScheduledMeetings);
            zoom.ZoomDeleteMeeting(id, ref error);
            error = "";
            // A deleted meeting reads as an object with Id 0 plus an error, not as null.
            Assert.Equal(0, zoom.ZoomGetMeeting(id, ref error).Id);
            Assert.NotEqual("", error);
            // Undelete brings back the edited state, so the edit survives the delete.
            zoom.ZoomUndeleteMeeting(id, ref error);
            Assert.Equal("Budget, final", zoom.ZoomGetMeeting(id, ref error).Topic);

            IZoomMeetingRequest daily = Request(zoom, "Daily");
            daily.Type = 8;
            daily.RecurrenceType = 1;
            daily.EndTimes = 2;
            string seriesId = zoom.ScheduleZoomMeeting(daily, ref error).Id.ToString();
            // The occurrence id is milliseconds since 1970-01-01 UTC. 2027-03-02T09:00Z is 20879
            // days plus nine hours, which gives 1803978000000. That is the occurrence one day
            // after the series start, the second of EndTimes 2.
            string second = ((long)(new DateTime(2027, 3, 2, 9, 0, 0, DateTimeKind.Utc) - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
            IZoomMeetingRequest moved = Request(zoom, "Daily, moved");
            zoom.ZoomEditMeeting2(seriesId, second, moved, ref error);
            Assert.Equal("Daily, moved", zoom.ZoomGetMeeting2(seriesId, second, ref error).Topic);
            // Editing one occurrence leaves the series topic as it was.
            Assert.Equal("Daily", zoom.ZoomGetMeeting(seriesId, ref error).Topic);
            zoom.ZoomDeleteMeeting2(seriesId, second, ref error);
            error = "";
            // The deleted occurrence reads as Id 0 with an error, the same way as a deleted whole
            // meeting.
            Assert.Equal(0, zoom.ZoomGetMeeting2(seriesId, second, ref error).Id);
            Assert.NotEqual("", error);
        }
    }
}
