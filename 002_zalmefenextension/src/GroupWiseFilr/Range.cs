/*
 * Wraps an XML element through the TreeEntry base and parses its page attribute to an integer on
 * every read of Page.
 */
using System;
using System.Xml;

namespace GroupWiseFilr
{
    class Range : TreeEntry, IRange
    {
        public Range(Teaming service, XmlElement node)
            : base(service, node)
        {

        }

        public int Page
        {
            get
            {
                return Int32.Parse(m_Node.GetAttribute("page"));
            }
        }
    }
}
