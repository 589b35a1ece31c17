/*
 * Exposes a meeting body's content type and content to COM, forwarding each property to the
 * matching base member so both views share one state.
 */
using JalvoNo;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class MSTeamsMeetingEventItemBodyImpl: MSTeamsMeetingEventItemBody, IMSTeamsMeetingEventItemBody
    {
        public MSTeamsMeetingEventItemBodyImpl() : base()
        {

        }

        public string ContentType { get => base.ContentType;  set => base.ContentType = value; }
        public string Content { get => base.Content; set => base.Content = value; }
    }
}
