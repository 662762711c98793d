using System;
using System.Runtime.InteropServices;
using UnityAOT;

namespace Xim
{
    /// <summary>
    /// The player state model that defines an individual player inside of an Xbox Interactivity multiplayer session.
    /// </summary>
    public class XIMPlayer : IWrappedObject, IDisposable
    {
        /// <summary>
        /// Returns the current player's gamertag.
        /// </summary>
        public string Gamertag
        {
            get
            {
                // PtrToStringUni reads UTF-16 up to the first null character. A zero pointer from
                // the plugin yields null rather than throwing.
                return Marshal.PtrToStringUni(XIMPlayerPlugin.XIMPlayer_Gamertag(m_Self));
            }
        }

        /// <summary>
        /// Returns the current player's Xbox User Id.
        /// </summary>
        public string XboxUserId
        {
            get
            {
                return Marshal.PtrToStringUni(XIMPlayerPlugin.XIMPlayer_XboxUserId(m_Self));
            }
        }

        /// <summary>
        /// Returns the team index for the current player.
        /// </summary>
        public byte TeamIndex
        {
            get
            {
                return XIMPlayerPlugin.XIMPlayer_TeamIndex(m_Self);
            }
        }

        /// <summary>
        /// Returns network path information for a communication path with a player.
        /// </summary>
        /// <returns>
        /// XIMNetworkPathInformation to be used by the player.
        /// </returns>
        public XIMNetworkPathInformation NetworkPathInformation
        {
            get
            {
                // Unlike the authority's property this does no zero check. If the plugin returns
                // zero, the constructor throws ArgumentNullException. Each access also builds a
                // new wrapper.
                return new XIMNetworkPathInformation(XIMPlayerPlugin.XIMPlayer_NetworkPathInformation(m_Self));
            }
        }

        /// <summary>
        /// Returns the player's custom data defined set of properties.
        /// </summary>
        /// <param name="name">Name of the player custom property to retrieve.</param>
        public string GetPlayerCustomProperty(string name)
        {
            // A zero pointer for an unknown property comes back as a null string.
            return Marshal.PtrToStringUni(XIMPlayerPlugin.XIMPlayer_GetPlayerCustomProperty(m_Self, name));
        }

        /// <summary>
        /// Determines whether or not the player is on the same device as the other player.
        /// </summary>
        /// <param name="otherPlayer">Pointer to the other player to determine if they are on the same device.</param>
        public bool IsOnSameDeviceAsOtherPlayer(XIMPlayer otherPlayer)
        {
            if (otherPlayer == null)
            {
                throw new ArgumentNullException();
            }
            // The other player's private handle is readable here because both objects are
            // XIMPlayer instances.
            return XIMPlayerPlugin.XIMPlayer_IsOnSameDeviceAsOtherPlayer(m_Self, otherPlayer.m_Self);
        }

        /// <summary>
        /// Sets or gets the chat render volume as a percentage to apply to the player for local playback.
        /// </summary>
        public float ChatAudioRenderVolume
        {
            get
            {
                return XIMPlayerPlugin.XIMPlayer_ChatAudioRenderVolume(m_Self);
            }
            set
            {
                XIMPlayerPlugin.XIMPlayer_SetChatAudioRenderVolume(m_Self, value);
            }
        }

        /// <summary>
        /// Mutes chat from this player on the local side, so that no chat audio or text is heard
        /// or seen from this user.
        /// If True, mute chat from this player.
        /// If False, unmute and resume hearing chat from this player.
        /// </summary>
        public bool ChatMuted
        {
            get
            {
                return XIMPlayerPlugin.XIMPlayer_ChatMuted(m_Self);
            }
            set
            {
                XIMPlayerPlugin.XIMPlayer_SetChatMuted(m_Self, value);
            }
        }

        /// <summary>
        /// Returns the chat activity indicator for the player.
        /// </summary>
        /// <returns>
        /// XIMPlayerChatIndicator chat indicator state (silent, transmitting, or receiving).
        /// </returns>
        public XIMPlayerChatIndicator ChatIndicator
        {
            get
            {
                return XIMPlayerPlugin.XIMPlayer_ChatIndicator(m_Self);
            }
        }

        private XIMLocal m_Local;
        /// <summary>
        /// Returns the current local player's data that is not provided to other players.
        /// </summary>
        /// <returns>
        /// XIMLocal (this object is only valid on the device of the player that it represents)
        /// </returns>
        public XIMLocal Local
        {
            get
            {
                // The wrapper is cached only once the plugin returns a non-zero handle. Until then
                // each access returns null and asks the plugin again.
                if (m_Local == null && XIMPlayerPlugin.XIMPlayer_Local(m_Self) != IntPtr.Zero)
                {
                    // The plugin is queried a second time here rather than reusing the first
                    // result.
                    m_Local = new XIMLocal(XIMPlayerPlugin.XIMPlayer_Local(m_Self));
                }
                return m_Local;
            }
        }

        /// <summary>
        /// Wrapper class of the currently signed in local XIM player.
        /// </summary>
        public class XIMLocal : IWrappedObject, IDisposable
        {
            /// <summary>
            /// Sets the team index of the player.
            /// </summary>
            /// <param name="teamIndex">Zero-based team index for the player.</param>
            public void SetTeamIndex(byte teamIndex)
            {
                // Sets the team through the local handle only. TeamIndex on the player is read
                // separately from the plugin.
                XIMLocalPlugin.XIMLocal_SetTeamIndex(m_Self,teamIndex);
            }

            /// <summary>
            /// Sets the game-defined property with the given name of the player.
            /// </summary>
            /// <param name="name">Name of the property being set.</param>
            /// <param name="value">Value to set for the property.</param> 
            public void SetPlayerCustomProperty(string name, string value)
            {
                XIMLocalPlugin.XIMLocal_SetPlayerCustomProperty(m_Self, name, value);
            }

            /// <summary>
            /// Displays the platform UI to invite additional players in a multiplayer game session.
            /// </summary>
            /// <param name="inviteContext">
            /// Optional context data which is sent to each player invited to the game.
            /// This context may be accessed by a player during the sign in process.
            /// </param>
            public void ShowInviteUi(string inviteContext)
            {
                XIMLocalPlugin.XIMLocal_ShowInviteUI(m_Self, inviteContext);
            }


            /// <summary>
            /// Invites the specified users to the current game.
            /// </summary>
            /// <param name="xboxUserIds">An array of Xbox User ID strings of the users to invite</param>
            /// <param name="inviteContext">
            /// Optional context data which is sent to each player invited to the game.
            /// This context may be accessed by a player during the sign in process.
            /// </param>
             public void InviteUsers(string[] xboxUserIds, string inviteContext)
            {
                // A null list returns silently without calling the plugin. An empty array is still
                // passed, with a count of 0.
                if (xboxUserIds == null)
                {
                    return;
                }

                XIMLocalPlugin.XIMLocal_InviteUsers(
                    m_Self,
                    (UInt32)xboxUserIds.Length,
                    xboxUserIds,
                    inviteContext);
            }

            /// <summary>
            /// Sends data as a message to a set of players.
            /// </summary>
            /// <param name="message">The message to send as a byte array.</param>
            /// <param name="targetPlayers">An array of receiving players.</param> 
            /// <param name="sendType">The method of sending this data.</param>
            public void SendDataToOtherPlayers(byte[] message, XIMPlayer[] targetPlayers, XIMSendType sendType)
            {
                // Same layout as the authority's send. The message must be non-empty; an empty
                // player array passes a count of 0 and a zero pointer.
                if (message.Length > 0 && targetPlayers.Length >= 0)
                {
                    // One byte per element, so this is message.Length. The player array needs
                    // IntPtr.Size bytes per player, for example 16 bytes for 2 players on 64-bit.
                    int messageLengthInBytes = Marshal.SizeOf(message[0]) * message.Length;
                    int targetPlayersLengthInBytes = (IntPtr.Size * targetPlayers.Length);
                    IntPtr nativeMessage = Marshal.AllocHGlobal(messageLengthInBytes);
                    IntPtr nativeTargetPlayers = IntPtr.Zero;
                    if (targetPlayersLengthInBytes > 0)
                    {
                        nativeTargetPlayers = Marshal.AllocHGlobal(targetPlayersLengthInBytes);
                    }
                    // Buffers are allocated before the try and freed in the finally, even if a
                    // null player in the array throws while the pointers are written.
                    try
                    {
                        Marshal.Copy(message, 0, nativeMessage, message.Length);
                        int index = 0;
                        foreach (var player in targetPlayers)
                        {
                            Marshal.WriteIntPtr(nativeTargetPlayers, index * IntPtr.Size, player.GetNativePtr());
                            index++;
                        }
                        XIMLocalPlugin.XIMLocal_SendDataToOtherPlayers(m_Self, (UInt32)message.Length, nativeMessage, (UInt32)targetPlayers.Length, nativeTargetPlayers, sendType);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(nativeMessage);
                        if (nativeTargetPlayers != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(nativeTargetPlayers);
                        }
                    }
                }
            }

            /// <summary>
            /// Sends data as a message to the authority.
            /// </summary>
            /// <param name="message">The message to send as a byte array.</param>
            /// <param name="sendType">The method of sending this data.</param>
            public void SendDataToAuthority(byte[] message, XIMSendType sendType)
            {
                // An empty message sends nothing. A null message throws NullReferenceException.
                if (message.Length > 0)
                {
                    // Marshal.SizeOf of a byte is 1, so a 40-byte message allocates 40 bytes.
                    IntPtr nativeMessage = Marshal.AllocHGlobal(Marshal.SizeOf(message[0]) * message.Length);
                    try
                    {
                        Marshal.Copy(message, 0, nativeMessage, message.Length);
                        XIMLocalPlugin.XIMLocal_SendDataToAuthority(m_Self, (UInt32)message.Length, nativeMessage, sendType);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(nativeMessage);
                    }
                }
            }

            /// <summary>
            /// Sends a chat text message to all players.
            /// </summary>
            /// <param name="message">
            /// The message to send.
            /// This string is UTF-16 (XIM_CHAT_CHAR), whether char16_t or wchar_t is used.
            /// </param> 
            public void SendChatText(string message)
            {
                XIMLocalPlugin.XIMLocal_SendChatText(m_Self, message);
            }

            /// <summary>
            /// Check if the PC player has enabled speech to text conversion in Options.
            /// This will determine if chat text is delivered for a player whose voice
            /// is sent through XIM voice chat.
            /// </summary>
            public bool ChatSpeechToTextConversionPreferenceEnabled
            {
                get
                {
                    return XIMLocalPlugin.XIMLocal_ChatSpeechToTextConversionPreferenceEnabled(m_Self);
                }
            }

            /// <summary>
            /// Check if the PC player has enabled text chat to voice conversion in Options.
            /// This will determine if text chat (which does not have it's audio delivered)
            /// will be converted to voice and passed through XIM.
            /// </summary>
            public bool ChatTextToSpeechConversionPreferenceEnabled
            {
                get
                {
                    return XIMLocalPlugin.XIMLocal_ChatTextToSpeechConversionPreferenceEnabled(m_Self);
                }
            }

            #region Other Generated
            /// <summary>
            /// Internal constructor
            /// </summary>
            public XIMLocal(IntPtr self)
            {
                SetNativePtr(self);
            }

            /// <summary>
            /// Internal constructor
            /// </summary>
            public XIMLocal()
            {
                m_Self = IntPtr.Zero;
            }

            /// <summary>
            /// Internal Setter
            /// </summary>
            public void SetNativePtr(IntPtr self)
            {
                m_Self = self;
            }

            /// <summary>
            /// Internal Getter
            /// </summary>
            public IntPtr GetNativePtr()
            {
                return m_Self;
            }

            private IntPtr m_Self;
            ~XIMLocal()
            {
                Dispose();
            }

            /// <summary>
            /// This also runs from the finalizer. It only clears the field; the owning XIMPlayer
            /// keeps its cached reference to this object.
            /// </summary>
            public void Dispose()
            {
                // Always destroy the ptrs as any wrapper will be a different instance
                if (m_Self != IntPtr.Zero)
                {
                    m_Self = IntPtr.Zero;
                }
            }
            #endregion Other Generated
        }

        #region Other Generated
        /// <summary>
        /// Internal constructor
        /// </summary>
        public XIMPlayer(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Internal Setter
        /// </summary>
        public void SetNativePtr(IntPtr self)
        {
            // A zero handle throws ArgumentNullException, so a player wrapper always refers to
            // some native player.
            if (self == IntPtr.Zero)
            {
                throw new ArgumentNullException();
            }
            m_Self = self;
        }

        /// <summary>
        /// Internal Getter
        /// </summary>
        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        private IntPtr m_Self;
        ~XIMPlayer()
        {
            Dispose();
        }

        /// <summary>
        /// This also runs from the finalizer. It only clears the field and does not dispose the
        /// cached XIMLocal.
        /// </summary>
        public void Dispose()
        {
            // Always destroy the ptrs as any wrapper will be a different instance
            if (m_Self != IntPtr.Zero)
            {
                m_Self = IntPtr.Zero;
            }
        }
        #endregion Other Generated
    }
}
