/*
 * Gives COM callers a string list they can fill and read by index, backed by a private
 * List<string>. Set copies the given list into it, and Get() returns a fresh copy, so neither
 * method shares the internal list with the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace GroupWiseFilr
{
    [ComVisible(true)]
    public class ListStringClass : IListStringClass
    {
        private List<string> MyList = new List<string>();

        public ListStringClass()
        {
            MyList.Clear();
        }

        public void Add(string s)
        {
            MyList.Add(s);
        }

        public string Get(int i)
        {
            // Indices at or past Count give null rather than an exception; a negative index still
            // throws from the List indexer.
            if (i < MyList.Count)
                return MyList[i];
            else
                return null;
        }

        public int Count()
        {
            return MyList.Count;
        }

        public void Clear()
        {
            MyList.Clear();
        }

        public void Set(List<string> list)
        {
            MyList.Clear();
            for(int i=0;i<list.Count;i++)
                Add(list[i]);
        }

        public List<string> Get()
        {
            List<string> retVal = new List<string>();
            for (int i = 0; i < Count(); i++)
                retVal.Add(Get(i));
            return retVal;
        }
    }
}
