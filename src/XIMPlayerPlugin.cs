/*
 * Reads and changes the state of native XIM player handles: identity, team, custom properties,
 * device relation, and chat volume, mute and indicator. Each call is a stdcall P/Invoke into the
 * XIM library with the player handle as self, such as one reached through
 * XIMPlugin.XIM_GetPlayers.
 */
using Microsoft.Xbox;
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMPlayerPlugin
    {
        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMPlayer_Gamertag(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMPlayer_XboxUserId(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern Byte XIMPlayer_TeamIndex(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMPlayer_NetworkPathInformation(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMPlayer_GetPlayerCustomProperty(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] String name);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIMPlayer_IsOnSameDeviceAsOtherPlayer(IntPtr self, IntPtr otherPlayer);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern float XIMPlayer_ChatAudioRenderVolume(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMPlayer_SetChatAudioRenderVolume(IntPtr self, float chatAudioRenderVolume);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIMPlayer_ChatMuted(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMPlayer_SetChatMuted(IntPtr self, [MarshalAs(UnmanagedType.U1)] bool muted);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern XIMPlayerChatIndicator XIMPlayer_ChatIndicator(IntPtr self);

        [DllImport("XIM", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMPlayer_Local(IntPtr self);
    }
}
