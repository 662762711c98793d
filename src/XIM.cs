/*
 * Forwards game calls to the native XIM library through XIMPlugin and turns the native pointers it
 * returns into managed wrapper objects. Initialize and Cleanup bracket use of the library, and a
 * static flag turns repeated calls into no-ops. Network moves, queries, chat and custom properties
 * are thin pass-throughs that hand over strings, enums or the native handles of wrapper objects.
 * State changes arrive in batches. StartProcessingStateChanges keeps the native array pointer in a
 * static field and wraps each entry. FinishProcessingStateChanges must then return that array
 * before another batch can be started.
 */
namespace Xim
{
    using System;
    using System.Runtime.InteropServices;

    using XboxOneCommon;

    public class XIM
    {
        /// <summary>
        /// All 32 bits are set, the same value as uint.MaxValue; its name ties it to the
        /// processorNumber argument of SetThreadProcessor.
        /// </summary>
        public const uint AnyProcessorNumber = 0xffffffff;
        /// <summary>
        /// These length limits and the player cap are exposed for callers; no method in this class
        /// checks arguments against them before passing them to native code.
        /// </summary>
        public const ushort MaxChatTextMessageLength = 1023;
        public const byte MaxCustomPropertyNameLength = 255;
        public const ushort MaxCustomPropertyValueLength = 1023;
        public const ushort MaxInviteContextLength = 511;
        public const byte MaxPlayerCount = 32;
        public const byte MaxOutOfBandReservationStringLength = 255;
        public const byte MaxXboxUserIdLength = 64;

        /// <summary>
        /// Set after the native init call and cleared after the native cleanup, so a second
        /// Initialize without Cleanup, or a Cleanup before Initialize, does nothing.
        /// </summary>
        private static bool Initialised = false;
        /// <summary>
        /// Native array of the current state-change batch; a non-zero value means a batch is open,
        /// and StartProcessingStateChanges will not start another until Finish hands this one back.
        /// </summary>
        private static IntPtr StateChangeArray = IntPtr.Zero;

        public static void Initialize(string serviceConfigurationId, uint titleId)
        {
            if (!Initialised)
            {
                XIMPlugin.XIM_Initialize(serviceConfigurationId, titleId);
                Initialised = true;
            };
        }

        public static void Cleanup()
        {
            if (Initialised)
            {
                XIMPlugin.XIM_Cleanup();
                Initialised = false;
            }
        }

        public static void SetThreadProcessor(XIMThreadId threadId, uint processorNumber)
        {
            XIMPlugin.XIM_SetThreadProcessor(threadId, processorNumber);
        }
        
        public static uint GetThreadProcessor(XIMThreadId threadId)
        {
            return XIMPlugin.XIM_GetThreadProcessor(threadId);
        }
        
        /// <summary>
        /// The native call gives a count and a pointer to a packed array of player pointers, and
        /// each slot is read at i * IntPtr.Size. With 3 players in a 64-bit process the reads are
        /// at offsets 0, 8 and 16. A count of 0 gives an empty array.
        /// </summary>
        public static XIMPlayer[] GetPlayers()
        {
            UInt32 _PlayerCount;
            IntPtr _Players = IntPtr.Zero;
            XIMPlugin.XIM_GetPlayers(out _PlayerCount,  out _Players);

            XIMPlayer[] _PlayersArray = new XIMPlayer[_PlayerCount];
            for (int i = 0; i < _PlayerCount; i++)
            {
                IntPtr data = Marshal.ReadIntPtr(_Players, (i * IntPtr.Size));
                _PlayersArray[i] = new XIMPlayer(data);
            }
            return _PlayersArray;
        }
        
        /// <summary>
        /// Passes the native handle of the caller's wrapper and returns the native bool; the ref
        /// parameter is never reassigned here, so the caller keeps the same object.
        /// </summary>
        public static bool ExtractProtocolActivationInformation(string eventArgs, ref XIMProtocolActivationInformation protocolActivationInformation)
        {
            return XIMPlugin.XIM_ExtractProtocolActivationInformation(eventArgs, protocolActivationInformation.GetNativePtr());
        }
        
        public static void SetIntendedLocalXboxUserIds(uint xboxUserIdCount, string[] xboxUserIds)
        {
            XIMPlugin.XIM_SetIntendedLocalXboxUserIds(xboxUserIdCount, xboxUserIds);
        }
        
        public static void MoveToNewNetwork(byte maxPlayers, XIMPlayersToMove playersToMove)
        {
            XIMPlugin.XIM_MoveToNewNetwork(maxPlayers, playersToMove);
        }
        
        public static void MoveToNetworkUsingProtocolActivatedEventArgs(string eventArgs)
        {
            XIMPlugin.XIM_MoveToNetworkUsingProtocolActivatedEventArgs(eventArgs);
        }
        
        public static void MoveToNetworkUsingJoinableXboxUserId(string xboxUserId)
        {
            XIMPlugin.XIM_MoveToNetworkUsingJoinableXboxUserId(xboxUserId);
        }
        
        public static void MoveToNetworkUsingMatchmaking(XIMMatchmakingConfiguration matchmakingConfiguration, XIMPlayersToMove playersToMove)
        {
            XIMPlugin.XIM_MoveToNetworkUsingMatchmaking(matchmakingConfiguration.GetNativePtr(), playersToMove);
        }
        
        public static void MoveToNetworkUsingOutOfBandReservation(string outOfBandReservation)
        {
            XIMPlugin.XIM_MoveToNetworkUsingOutOfBandReservation(outOfBandReservation);
        }
        
        public static void LeaveNetwork()
        {
            XIMPlugin.XIM_LeaveNetwork();
        }
        
        public static void RequestJoinableXboxUserIds(XIMSocialGroup socialGroup)
        {
            XIMPlugin.XIM_RequestJoinableXboxUserIds(socialGroup);
        }
        
        public static XIMNetworkConfiguration NetworkConfiguration
        {
            get
            {
                // A zero pointer is mapped to null; any other value is wrapped in a fresh object
                // on every read.
                IntPtr configurationPtr = XIMPlugin.XIM_NetworkConfiguration();
                if (configurationPtr == IntPtr.Zero)
                {
                    return null;
                }
                return new XIMNetworkConfiguration(configurationPtr);
            }
            set
            {
                // A null value throws NullReferenceException here, before any native call is made.
                XIMPlugin.XIM_SetNetworkConfiguration(value.GetNativePtr());
            }
        }
        
        public static void StartJoinableNetworkQuery(XIMJoinableNetworkQueryFilters queryFilters)
        {
            XIMPlugin.XIM_StartJoinableNetworkQuery(queryFilters.GetNativePtr());
        }
        
        public static void StopJoinableNetworkQuery()
        {
            XIMPlugin.XIM_StopJoinableNetworkQuery();
        }
        
        public static void SetChatTargets(XIMChatTargets chatTargets)
        {
            XIMPlugin.XIM_SetChatTargets(chatTargets);
        }
        
        public static XIMChatTargets ChatTargets
        {
            get
            {
                return XIMPlugin.XIM_ChatTargets();
            }
        }
        
        public static void SetNetworkCustomProperty(string name, string value)
        {
            XIMPlugin.XIM_SetNetworkCustomProperty(name, value);
        }

        public static string GetNetworkCustomProperty(string name)
        {
            // Marshal.PtrToStringUni reads UTF-16 up to the first null character, so if the native
            // side returns a zero pointer the result is null.
            return Marshal.PtrToStringUni(XIMPlugin.XIM_GetNetworkCustomProperty(name));
        }
        
        public static void KickPlayer(XIMPlayer player)
        {
            XIMPlugin.XIM_KickPlayer(player.GetNativePtr());
        }

        /// <summary>
        /// While a previous batch is still open this returns null, not an empty array, so callers
        /// must call FinishProcessingStateChanges after every batch.
        /// </summary>
        public static XIMStateChange[] StartProcessingStateChanges()
        {
            if (StateChangeArray != IntPtr.Zero)
            {
                return null;
            }

            UInt32 _StateChangeCount;
            // The out argument writes straight into the static field, so the native call itself
            // sets the open-batch marker; a non-zero pointer with a count of 0 still leaves a
            // batch open.
            XIMPlugin.XIM_StartProcessingStateChanges(out _StateChangeCount, out StateChangeArray);

            XIMStateChange[] _StateChangeArray = new XIMStateChange[_StateChangeCount];
            for (int i = 0; i < _StateChangeCount; i++)
            {
                // The wrappers keep these per-entry pointers, which come from the array that
                // Finish later hands back to native code.
                IntPtr data = Marshal.ReadIntPtr(StateChangeArray, (i * IntPtr.Size));
                _StateChangeArray[i] = new XIMStateChange(data);
            }
            return _StateChangeArray;
        }

        public static void FinishProcessingStateChanges()
        {
            if (StateChangeArray != IntPtr.Zero)
            {
                // Clearing the field after returning the array is what lets the next Start
                // proceed; with no open batch this method does nothing.
                XIMPlugin.XIM_FinishProcessingStateChanges(StateChangeArray);
                StateChangeArray = IntPtr.Zero;
            }
        }
        
        /// <summary>
        /// This is an instance property on an otherwise static class, so reading it needs an XIM
        /// object; each read queries native code again and gives null for a zero pointer.
        /// </summary>
        public XIMAuthority Authority
        {
            get
            {
                IntPtr authorityPtr = XIMPlugin.XIM_Authority();
                if (authorityPtr != IntPtr.Zero)
                {
                    return new XIMAuthority(authorityPtr);
                }
                return null;
            }
        }

    }
}
