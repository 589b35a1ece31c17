/*
 * Exposes the Windows shell function SHChangeNotify through P/Invoke. The private constructor
 * keeps the class from being instantiated.
 */
using System;

namespace JalvoNo
{
    public sealed class ShellInterop
    {
        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHChangeNotify")]
        public static extern void SHChangeNotify(int eventID, uint flags, IntPtr item1, IntPtr item2);
        private ShellInterop() { }
    }
}
