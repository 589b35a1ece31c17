/*
 * Managed declaration of the Windows shell icon overlay handler COM interface, through which
 * Explorer asks whether a path gets an overlay, which icon to draw and its priority.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoNo {
    #region COM Interface for shell overlays
    [ComImport, Guid("0C6C4200-C589-11D0-999A-00C04FD655E1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
    public interface IShellIconOverlayHandler {
        /// <summary>
        /// PreserveSig returns the raw HRESULT instead of turning failures into exceptions.
        /// </summary>
        [PreserveSig]
        int IsMemberOf([MarshalAs(UnmanagedType.LPWStr)] string path, uint attributes);
        [PreserveSig]
        int GetOverlayInfo(IntPtr iconFileBuffer, int iconFileBufferSize, out int iconIndex, out uint flags);
        [PreserveSig]
        int GetPriority(out int priority);
    }
    #endregion

}
