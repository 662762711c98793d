/*
 * Exposes native XIM calls on a local-player handle for team choice, custom properties, invites,
 * chat text and sending data, all through stdcall P/Invoke into the XIM library. Strings go in as
 * UTF-16 pointers that the marshaller builds for the duration of each call. Buffers passed as
 * IntPtr must stay valid until the call returns.
 */
using Microsoft.Xbox;
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMLocalPlugin
    {
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_SetTeamIndex(IntPtr self, Byte teamIndex);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_SetPlayerCustomProperty(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] String name, [MarshalAs(UnmanagedType.LPWStr)] String value);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_ShowInviteUI(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] String inviteContext);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_InviteUsers(IntPtr self, uint xboxUserIdCount, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] String[] xboxUserIds, [MarshalAs(UnmanagedType.LPWStr)] String inviteContext);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_SendDataToOtherPlayers(IntPtr self, uint messageSize, IntPtr message, uint targetPlayerCount, IntPtr targetPlayers, XIMSendType sendType);
        
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_SendDataToAuthority(IntPtr self, uint messageSize, IntPtr message, XIMSendType sendType);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMLocal_SendChatText(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] String message);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIMLocal_ChatSpeechToTextConversionPreferenceEnabled(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIMLocal_ChatTextToSpeechConversionPreferenceEnabled(IntPtr self);
    }
}
