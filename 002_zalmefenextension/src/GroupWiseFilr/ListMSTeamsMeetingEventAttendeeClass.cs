/*
 * Holds meeting attendees for COM callers, who reach them by index and count, and converts between
 * this list and plain lists of the base attendee type. Set turns each plain attendee into an
 * attendee wrapper and appends it. Get() builds new plain attendees, each with new email-address
 * and status objects, so the returned list shares no nested objects with the held items. Callers
 * that want to replace the contents call Clear before Set.
 */
using JalvoNo;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class ListMSTeamsMeetingEventAttendeeClass: IListMSTeamsMeetingEventAttendeeClass
    {
        /// <summary>
        /// Items keep insertion order; Add does not reject duplicates or null entries.
        /// </summary>
        private List<IMSTeamsMeetingEventAttendee> MyList = new List<IMSTeamsMeetingEventAttendee>();
        public ListMSTeamsMeetingEventAttendeeClass()
        {
            MyList.Clear();
        }

        public void Add(IMSTeamsMeetingEventAttendee s)
        {
            MyList.Add(s);
        }

        /// <summary>
        /// Only the upper bound is checked: with 3 items, Get(2) returns the last one and Get(3)
        /// returns null instead of throwing.
        /// </summary>
        public IMSTeamsMeetingEventAttendee Get(int i)
        {
            if (i < MyList.Count)
            {
                return MyList[i];
            }
            else
            {
                return null;
            }
        }

        public int Count()
        {
            return MyList.Count;
        }

        public void Clear()
        {
            MyList.Clear();
        }

        /// <summary>
        /// Appends after any items already held; an empty list adds nothing.
        /// </summary>
        public void Set(List<MSTeamsMeetingEventAttendee> list)
        {
            MSTeamsMeetingEventAttendeeImpl m;
            for (int i = 0; i < list.Count; i++)
            {
                m = new MSTeamsMeetingEventAttendeeImpl();
                m.EmailAddress = new MSTeamsMeetingEventAttendeeNameAddressImpl();
                m.EmailAddress.Address = list[i].EmailAddress.Address;
                m.EmailAddress.DisplayName = list[i].EmailAddress.DisplayName;
                m.Type = list[i].Type;
                m.ProposedNewTime = list[i].ProposedNewTime;
                m.Status = new MSTeamsMeetingEventResponseStatusImpl();
                m.Status.Response = list[i].Status.Response;
                m.Status.Time = list[i].Status.Time;

                Add(m);
            }
        }

        /// <summary>
        /// Each call builds a new list, so changing the result leaves the held items as they are.
        /// </summary>
        public List<MSTeamsMeetingEventAttendee> Get()
        {
            List<MSTeamsMeetingEventAttendee> retVal = new List<MSTeamsMeetingEventAttendee>();

            for (int i = 0; i < Count(); i++)
            {
                IMSTeamsMeetingEventAttendee s = MyList[i];
                MSTeamsMeetingEventAttendee t = new MSTeamsMeetingEventAttendee();
                t.EmailAddress = new MSTeamsMeetingEventAttendeeNameAddress();
                t.EmailAddress.Address = s.EmailAddress.Address;
                t.EmailAddress.DisplayName = s.EmailAddress.DisplayName;
                t.Type = s.Type;
                t.ProposedNewTime = s.ProposedNewTime;
                t.Status = new MSTeamsMeetingEventResponseStatus();
                t.Status.Response = s.Status.Response;
                t.Status.Time = s.Status.Time;

                retVal.Add(t);
            }
            return retVal;
        }
    }
}
