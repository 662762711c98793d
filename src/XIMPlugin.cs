/*
 * Declares the process-wide native XIM entry points that take no object handle: plugin setup and
 * version queries, initialization and cleanup, thread affinity, network moves and queries, chat
 * targeting, network properties and the state-change loop. Handles made by the other plugin
 * classes flow in here, such as a matchmaking configuration into
 * XIM_MoveToNetworkUsingMatchmaking. Handles also flow out, such as the player set and the
 * authority handle. Every import targets the XIM library, and all but InitializePlugin name
 * StdCall explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMPlugin
    {
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool AmFullyInitialized();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetPluginFrameworkVersion();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetPluginVersion();

        /// <summary>
        /// Without an explicit CallingConvention, this import uses the DllImport default, Winapi,
        /// which is stdcall on Windows, so it is called the same way as its neighbours.
        /// </summary>
        [DllImport("XIM")]
        public static extern int InitializePlugin(uint creationFlags);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_Initialize([MarshalAs(UnmanagedType.LPWStr)] String serviceConfigurationId, uint titleId);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_Cleanup();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_SetThreadProcessor(XIMThreadId threadId, uint processorNumber);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern uint XIM_GetThreadProcessor(XIMThreadId threadId);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_GetPlayers(out uint playerCount, out IntPtr players);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIM_ExtractProtocolActivationInformation([MarshalAs(UnmanagedType.LPWStr)] String eventArgs, [Out] IntPtr protocolActivationInformation);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_SetIntendedLocalXboxUserIds(uint xboxUserIdCount, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] String[] xboxUserIds);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_MoveToNewNetwork(byte maxPlayers, XIMPlayersToMove playersToMove);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_MoveToNetworkUsingProtocolActivatedEventArgs([MarshalAs(UnmanagedType.LPWStr)] String eventArgs);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_MoveToNetworkUsingJoinableXboxUserId([MarshalAs(UnmanagedType.LPWStr)] String xboxUserId);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_MoveToNetworkUsingMatchmaking(IntPtr matchmakingConfiguration, XIMPlayersToMove playersToMove);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_MoveToNetworkUsingOutOfBandReservation([MarshalAs(UnmanagedType.LPWStr)] String outOfBandReservation);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_LeaveNetwork();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_RequestJoinableXboxUserIds(XIMSocialGroup socialGroup);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIM_NetworkConfiguration();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_SetNetworkConfiguration(IntPtr networkConfiguration);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_StartJoinableNetworkQuery(IntPtr queryFilters);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_StopJoinableNetworkQuery();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_SetChatTargets(XIMChatTargets chatTargets);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern XIMChatTargets XIM_ChatTargets();

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_SetNetworkCustomProperty([MarshalAs(UnmanagedType.LPWStr)] String name, [MarshalAs(UnmanagedType.LPWStr)] String value);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIM_GetNetworkCustomProperty([MarshalAs(UnmanagedType.LPWStr)] String name);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_KickPlayer(IntPtr player);
        
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_StartProcessingStateChanges(out uint stateChangeCount, out IntPtr stateChanges);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIM_FinishProcessingStateChanges(IntPtr stateChanges);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIM_Authority();
    }
}
