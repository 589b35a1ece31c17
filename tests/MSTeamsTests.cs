/*
 * Drives the Microsoft Teams client against the in-process server. It covers password and
 * refresh-token sign-in, calendar events with a Teams link, the full life cycle of an online
 * meeting, policy defaults, and the owners a user may schedule for. Unlike the Zoom and WebEx
 * clients, MSTeams takes its Graph address from Settings, so Init gets an empty string, and the
 * server's lazy start, which writes those settings, must come first. The first test changes the
 * server's sign-in user and the MSGraphUrl setting, and restores both in finally because other
 * tests share them.
 */
using System;
using GroupWiseFilr;
using Xunit;

namespace Tests
{
    public class MSTeamsTests
    {
        /// <summary>
        /// Returns a client that is already logged in. refreshToken goes by ref, so the caller
        /// keeps whatever token Login writes back and can pass it to a later call.
        /// </summary>
        private static IMSTeams Login(ref string refreshToken, string password = "secret")
        {
            // Touching Server starts it on first use, which sets MSSignInUrl and MSGraphUrl before
            // Init reads them.
            Assert.NotNull(StandIns.Server);
            IMSTeams teams = new MSTeams();
            Assert.Equal(0u, teams.Init(""));
            teams.SetMSTeamsOAUTHParameters("example-tenant", "gw-client", "gw-secret");
            Assert.Equal(0u, teams.Login("ann", password, ref refreshToken));
            return teams;
        }

        private static IMSTeams Login()
        {
            string refreshToken = "";
            return Login(ref refreshToken);
        }

        /// <summary>
        /// Builds an online-meeting request with a fixed one-hour slot, ann added as organizer with
        /// true, and one attendee added with false.
        /// </summary>
        private static IMSTeamsOnlineMeeting OnlineRequest(IMSTeams teams, string subject, string attendee)
        {
            IMSTeamsOnlineMeeting request = teams.CreateOnlineMeetingRequest();
            request.Subject = subject;
            request.StartDateTime = "2027-05-01T14:00:00Z";
            request.EndDateTime = "2027-05-01T15:00:00Z";
            IMSTeamsMeetingParticipantInfo organizer = teams.CreateMeetingParticipant();
            organizer.Upn = "ann@example.com";
            teams.AddMeetingParticipant(request, organizer, true);
            IMSTeamsMeetingParticipantInfo participant = teams.CreateMeetingParticipant();
            participant.Upn = attendee;
            teams.AddMeetingParticipant(request, participant, false);
            return request;
        }

        [Fact]
        public void T1_SignInThenLogInAgainWithTheStoredRefreshToken()
        {
            string refreshToken = "", umlautToken = "";
            Login(ref refreshToken);
            // A second token is kept under a password with a non-ASCII letter, for the decryption
            // check further down.
            Login(ref umlautToken, "Kennwört");
            Assert.NotEqual("", refreshToken);
            // With SignInUser cleared on the server, the Login that follows is expected to succeed
            // from the kept refresh token. The value is restored in finally.
            StandIns.Server.Graph.SignInUser = null;
            // The Graph URL is saved because the test overwrites it below and the other tests need
            // it back.
            object graphUrl = GroupWiseFilr.Properties.Settings.Default["MSGraphUrl"];
            try
            {
                Login(ref refreshToken);
                string revoked = "GWRevokeToken";
                IMSTeams teams = new MSTeams();
                teams.Init("");
                teams.SetMSTeamsOAUTHParameters("example-tenant", "gw-client", "gw-secret");
                // Given this refresh token, Login must report ERROR_CREDENTIALS.
                Assert.Equal(MSTeams.ERROR_CREDENTIALS, teams.Login("ann", "secret", ref revoked));
                // a token kept for a password with non-ASCII letters is encrypted: only that password opens it
                string copy = umlautToken;
                Assert.Equal(MSTeams.ERROR_CREDENTIALS, teams.Login("ann", "another", ref copy));
                Login(ref umlautToken, "Kennwört");
                GroupWiseFilr.Properties.Settings.Default["MSGraphUrl"] = "no address";
                IMSTeams unset = new MSTeams();
                // With a setting that is not a URL, Init fails with ERROR_GENERAL, and a later
                // Login on the same object fails with ERROR_WEB.
                Assert.Equal(MSTeams.ERROR_GENERAL, unset.Init(""));
                Assert.Equal(MSTeams.ERROR_WEB, unset.Login("ann", "secret", ref refreshToken));
            }
            finally
            {
                GroupWiseFilr.Properties.Settings.Default["MSGraphUrl"] = graphUrl;
                StandIns.Server.Graph.SignInUser = "ann@example.com";
            }
        }

        [Fact]
        public void T2_CalendarEventWithATeamsLink()
        {
            IMSTeams teams = Login();
            string error = "";
            IMSTeamsMeetingEvent request = teams.CreateMeetingRequest();
            request.Subject = "Quarterly planning";
            request.IsOnlineMeeting = true;
            request.AddOrganizerEmailAddressDisplayName("ann@example.com", "Ann Lee");
            request.AddAttendeeEmailAddressDisplayName("bob@example.com", "Bob Stone");
            request.AddStartTime("2027-05-02T09:00:00");
            request.AddEndTime("2027-05-02T10:00:00");
            request.AddPlainBody("Bring the numbers.");
            IMSTeamsMeetingEvent scheduled = teams.ScheduleMSTeamsMeeting(request, ref error);
            Assert.Equal("", error);
            // The scheduled event must carry an evt- id and a Teams meetup-join link because
            // IsOnlineMeeting was set on the request.
            Assert.StartsWith("evt-", scheduled.Id);
            Assert.Contains("/teams/l/meetup-join/", scheduled.GetJoinUrl());
        }

        [Fact]
        public void T3_OnlineMeetingScheduledReadEditedAndDeleted()
        {
            IMSTeams teams = Login();
            string error = "";
            IMSTeamsOnlineMeeting meeting = teams.ScheduleMSTeamsOnlineMeeting(OnlineRequest(teams, "Design sync", "bob@example.com"), ref error);
            Assert.Equal("", error);
            string joinId = meeting.JoinMeetingIdSettingsJoinMeetingId;
            // The 12-character join meeting id is what the read, edit and delete calls below take.
            Assert.Equal(12, joinId.Length);
            Assert.Contains("/teams/l/meetup-join/", meeting.JoinWebUrl);
            IMSTeamsOnlineMeeting read = teams.MSTeamsGetOnlineMeeting(joinId, ref error);
            Assert.Equal("Design sync", read.Subject);
            // The edit sends a whole new request, attendee included, but only the subject is read
            // back.
            teams.MSTeamsEditOnlineMeeting(joinId, OnlineRequest(teams, "Design sync, moved", "carol@example.com"), ref error);
            Assert.Equal("", error);
            read = teams.MSTeamsGetOnlineMeeting(joinId, ref error);
            Assert.Equal("Design sync, moved", read.Subject);
            teams.MSTeamsDeleteMeeting(joinId, ref error);
            Assert.Equal("", error);
            // Deleting the same id a second time must put text in error.
            teams.MSTeamsDeleteMeeting(joinId, ref error);
            Assert.NotEqual("", error);
        }

        [Fact]
        public void T3_DefaultSettingsFindTheLockedPolicyValues()
        {
            IMSTeams teams = Login();
            string error = "";
            // The settings object comes from the client and is passed in to be filled. Each value
            // has a Locked twin, and both are checked.
            ILocalMSTeamsOnlineMeetingSettings settings = teams.MSTeamsGetDefaultSettings(teams.MSTeamsGetlMSTeamsOnlineMeetingSettingsObj(), ref error);
            Assert.True(settings.IsPasscodeRequired);
            Assert.True(settings.IsPasscodeRequiredLocked);
            Assert.False(settings.RecordAutomatically);
            Assert.True(settings.RecordAutomaticallyLocked);
            Assert.False(settings.AllowAttendeeToEnableCameraLocked);
        }

        [Fact]
        public void T4_CalendarOwnersThatCanBeScheduledFor()
        {
            IMSTeams teams = Login();
            string error = "";
            // The owner count is three, yet of the indexes tried only 1 gives an address (bob).
            // Index 2 gives null, and carol cannot be scheduled for.
            Assert.Equal(3, teams.MSTeamsGetUserSchedulerCount(ref error));
            Assert.True(teams.MSTeamsCanScheduleMeetingFor("bob@example.com", ref error));
            Assert.False(teams.MSTeamsCanScheduleMeetingFor("carol@example.com", ref error));
            Assert.Equal("bob@example.com", teams.MSTeamsGetUserScheduler(1, ref error));
            Assert.Null(teams.MSTeamsGetUserScheduler(2, ref error));
        }
    }
}
