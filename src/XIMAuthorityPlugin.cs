/*
 * Declares stdcall P/Invoke entry points into the native XIM library for an authority object, each
 * taking the native handle as its first argument. No managed state is kept: the caller owns the
 * handle and any buffers passed as pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMAuthorityPlugin
    {

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIMAuthority_IsLocal(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMAuthority_NetworkPathInformation(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMAuthority_SendDataToPlayers(IntPtr self, uint messageSize, IntPtr message, uint targetPlayerCount, IntPtr targetPlayers, XIMSendType sendType);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMAuthority_SetAuthorityReconciliationData(IntPtr self, IntPtr authorityReconcilingStateChange, uint dataSize, IntPtr data);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMAuthority_SetAuthorityReconciledData(IntPtr self, IntPtr authorityReconciledLocalStateChange, uint dataSize, IntPtr data);
    }
}
