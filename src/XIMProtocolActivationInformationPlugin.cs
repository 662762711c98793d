/*
 * Manages a native protocol activation information object. XIMProtocolActivationInformation_Create
 * allocates it, and XIMPlugin.XIM_ExtractProtocolActivationInformation can fill it. The getters
 * return raw pointers for its user IDs and invite context, which the caller converts itself.
 * XIMProtocolActivationInformation_Dispose releases the object.
 */
using Microsoft.Xbox;
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMProtocolActivationInformationPlugin
    {
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMProtocolActivationInformation_Create();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMProtocolActivationInformation_LocalXboxUserId(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMProtocolActivationInformation_TargetXboxUserId(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMProtocolActivationInformation_InviteContext(IntPtr self);
        
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMProtocolActivationInformation_Dispose(IntPtr self);
    }
}
