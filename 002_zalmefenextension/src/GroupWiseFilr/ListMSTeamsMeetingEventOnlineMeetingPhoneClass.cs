/*
 * Keeps online-meeting phone entries in order for COM callers, who reach them by index and count,
 * and moves them to and from plain lists through Set and Get(). Unlike the attendee list, nothing
 * is converted: the same phone objects are stored and handed back.
 */
using JalvoNo;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class ListMSTeamsMeetingEventOnlineMeetingPhoneClass
    {
        private List<MSTeamsMeetingEventOnlineMeetingPhone> MyList = new List<MSTeamsMeetingEventOnlineMeetingPhone>();
        public ListMSTeamsMeetingEventOnlineMeetingPhoneClass()
        {
            MyList.Clear();
        }

        public void Add(MSTeamsMeetingEventOnlineMeetingPhone s)
        {
            MyList.Add(s);
        }

        /// <summary>
        /// Indexes at or past Count return null; with 2 items, Get(2) is null.
        /// </summary>
        public MSTeamsMeetingEventOnlineMeetingPhone Get(int i)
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
        /// Appends the given entries by reference after any entries already held.
        /// </summary>
        public void Set(List<MSTeamsMeetingEventOnlineMeetingPhone> list)
        {
            for(int i=0;i<list.Count;i++)
            {
                Add(list[i]);
            }
        }

        /// <summary>
        /// Each call returns a new list, but its entries are the held phone objects themselves.
        /// </summary>
        public List<MSTeamsMeetingEventOnlineMeetingPhone> Get()
        {
            List<MSTeamsMeetingEventOnlineMeetingPhone> retVal = new List<MSTeamsMeetingEventOnlineMeetingPhone>();

            for (int i = 0; i < Count(); i++)
            {
                retVal.Add(Get(i));
            }
            return retVal;
        }
    }
}
