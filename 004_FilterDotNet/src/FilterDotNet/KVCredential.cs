using System;
using System.Runtime.InteropServices;
namespace Lorrono.API.Filter
{
    // Copied from kv_cred.h

    // Stored information for a given entity.
    // We store the user name, user identity file and password of the entity.
    enum KVCredKeyType
    {
        KVCredKeyType_UserName,
        KVCredKeyType_UserIdFile,
        KVCredKeyType_Password
    }

    [StructLayout(LayoutKind.Sequential)]
    struct KVCredentialComponent_string
    {
        internal KVCredKeyType keytype;
        internal IntPtr keyobj_skey; /*const char* */
    }

    [StructLayout(LayoutKind.Sequential)]
    struct KVCredential
    {
        internal int itemCount;
        internal IntPtr items; //KVCredentialComponent *
    }
}
