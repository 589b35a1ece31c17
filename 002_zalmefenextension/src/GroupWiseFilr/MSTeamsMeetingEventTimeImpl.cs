/*
 * Exposes a date-time string and a time-zone string to COM, forwarding each to the base member of
 * the same name so both views share one state.
 */
using System.Runtime.InteropServices;
using JalvoNo;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventTimeImpl: MSTeamsMeetingEventTime, IMSTeamsMeetingEventTime
    {
        public MSTeamsMeetingEventTimeImpl() : base()
        {

        }

        public string DateTime { get => base.DateTime; set => base.DateTime = value; }
        public string TimeZone { get => base.TimeZone; set => base.TimeZone = value; }
    }
}
