/*
 * Exposes an attendee's response and response time to COM, both held as strings; each property
 * forwards to the base member of the same name.
 */
using JalvoNo;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventResponseStatusImpl : MSTeamsMeetingEventResponseStatus, IMSTeamsMeetingEventResponseStatus
    {
        public MSTeamsMeetingEventResponseStatusImpl() : base()
        {
        }

        public string Response { get => base.Response; set => base.Response = value; }
        public string Time { get => base.Time; set => base.Time = value; }
    }
}
