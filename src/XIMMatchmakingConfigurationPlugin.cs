/*
 * Wraps the native matchmaking configuration object. XIMMatchmakingConfiguration_Create returns a
 * handle that the getters and setters take as self, and XIMMatchmakingConfiguration_Dispose
 * releases it. XIMPlugin.XIM_MoveToNetworkUsingMatchmaking takes such a handle as its
 * matchmakingConfiguration argument.
 */
using Microsoft.Xbox;
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMMatchmakingConfigurationPlugin
    {
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMMatchmakingConfiguration_Create();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMMatchmakingConfiguration_SetCustomGameMode(IntPtr self, uint customGameMode);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 XIMMatchmakingConfiguration_DlcModes(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMMatchmakingConfiguration_SetDlcModes(IntPtr self, UInt64 dlcModes);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern Byte XIMMatchmakingConfiguration_RequiredRoles(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMMatchmakingConfiguration_SetRequiredRoles(IntPtr self, Byte requiredRoles);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMMatchmakingConfiguration_TeamConfiguration(IntPtr self);
        
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMMatchmakingConfiguration_Dispose(IntPtr self);
    }
}
