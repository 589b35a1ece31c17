/*
 * Exposes ZoomOccurrenceObjects to COM through a public parameterless constructor, adding nothing
 * else.
 */
using JalvoNo;

namespace GroupWiseFilr
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ZoomOccurrenceObjectsImpl : JalvoNo.ZoomOccurrenceObjects
    {
        public ZoomOccurrenceObjectsImpl()
        { }
    }
}
