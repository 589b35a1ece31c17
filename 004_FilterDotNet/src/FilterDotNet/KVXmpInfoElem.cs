using System;
using System.Runtime.InteropServices;
namespace Lorrono.API.Filter
{
    // Copied from kv_sys.h

    // strings with known encodings
    [StructLayout(LayoutKind.Sequential)]
    struct KV_I18NSTR
    {
        internal IntPtr /* const char * */ pcString;
        internal int cbSize;
    }

    // Copied from kv_xmp.h

    // A structure to capture XMP properties found in an XMP packet
    [StructLayout(LayoutKind.Sequential)]
    struct KVXmpInfoElem
    {
        internal KV_I18NSTR usXPathToElement;
        internal KV_I18NSTR usValue;
    }
}
