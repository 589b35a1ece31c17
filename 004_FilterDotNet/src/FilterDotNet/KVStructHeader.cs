/*
 * Sequential layout keeps the header's fields in memory in declaration order: version, size,
 * reserved, then a pointer.
 */
using System.Runtime.InteropServices;
namespace Lorrono.API.Filter
{
    // Copied from kv_struct_header.h

    // The header
    [StructLayout(LayoutKind.Sequential)]
    struct KVStructHeader
    {
        internal ushort version;
        internal ushort size;
        internal uint reserved;
        internal System.IntPtr internal_reserved;
    }
}
