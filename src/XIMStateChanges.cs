/*
 * Gives typed access to each kind of XIM state change on top of the base XIMStateChange. Each
 * subclass constructor reuses the native pointer of an existing XIMStateChange, so the caller
 * picks the subclass and nothing here checks that it fits. Each property then reads m_Self through
 * XIMStateChangePlugin on every access, with no caching. Three read patterns recur. Pointer arrays
 * are read as a count plus a list and come back as null when empty. Byte messages are copied by
 * size with Marshal.Copy. Strings are converted from UTF-16 with Marshal.PtrToStringUni. Single
 * player and configuration getters build a fresh wrapper on every read.
 */
namespace Xim
{
    using System;
    using System.Runtime.InteropServices;
    using XboxOneCommon;

    /// <summary>
    /// View over an authority-reconciled-local change; the reconciliation type and the data
    /// collection come from the same native handle.
    /// </summary>
    public class XIMAuthorityReconciledLocalStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMAuthorityReconciledLocalStateChange
        public XIMAuthorityReconciledLocalStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
            
        public XIMAuthorityReconciliationType AuthorityReconciliationType
        {
            get
            {
                return XIMStateChangePlugin.XIMAuthorityReconciledLocalStateChange_AuthorityReconciliationType(m_Self);
            }
        }
        
        public XIMReconciliationData[] ReconciliationDataCollection
        {
            get
            {
                // The list pointer is fetched before the count, both from the same handle. The
                // result is null unless the count is above zero and the pointer is non-zero. With
                // 3 entries in a 64-bit process the slots are read at offsets 0, 8 and 16.
                IntPtr _ReconciliationDataCollection = XIMStateChangePlugin.XIMAuthorityReconciledLocalStateChange_ReconciliationDataCollection(m_Self);
                uint _ReconciliationDataCount = XIMStateChangePlugin.XIMAuthorityReconciledLocalStateChange_ReconciliationDataCount(m_Self);

                if (( _ReconciliationDataCount > 0 ) && ( _ReconciliationDataCollection != IntPtr.Zero ))
                {
                    XIMReconciliationData[] _ReconciliationDataArray = new XIMReconciliationData[_ReconciliationDataCount];
                    for (int i = 0; i < _ReconciliationDataCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_ReconciliationDataCollection, (i * IntPtr.Size));
                        // Each element is wrapped around its own native pointer. A fresh array and
                        // fresh wrappers are built on every read, so two reads of this property
                        // never return the same array object.
                        _ReconciliationDataArray[i] = new XIMReconciliationData(data);
                    }
                    return _ReconciliationDataArray;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Carries the reconciled data as a raw byte buffer, not as a collection of handles like the
    /// local variant.
    /// </summary>
    public class XIMAuthorityReconciledRemoteStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMAuthorityReconciledRemoteStateChange
        public XIMAuthorityReconciledRemoteStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMAuthorityReconciliationType AuthorityReconciliationType
        {
            get
            {
                return XIMStateChangePlugin.XIMAuthorityReconciledRemoteStateChange_AuthorityReconciliationType(m_Self);
            }
        }
        
        public uint ReconciledDataSize
        {
            get
            {
                return XIMStateChangePlugin.XIMAuthorityReconciledRemoteStateChange_ReconciledDataSize(m_Self);
            }
        }
        
        public byte[] Message
        {
            get
            {
                // The size is read first through ReconciledDataSize, then the buffer pointer. The
                // copy length equals the array length, so a size of 12 gives a 12-byte array
                // holding the buffer's first 12 bytes.
                uint size = this.ReconciledDataSize;
                IntPtr ptr = XIMStateChangePlugin.XIMAuthorityReconciledRemoteStateChange_Message(m_Self);

                // No zero-size check is made here, so unlike the other Message getters in this
                // file this one never returns null.
                byte[] data = new byte[size];
                Marshal.Copy(ptr, data, 0, (int)size);

                return data;
            }
        }
    }

    /// <summary>
    /// Exposes the reconciliation type plus two one-byte flags, each read from native code on every
    /// access rather than stored at construction.
    /// </summary>
    public class XIMAuthorityReconcilingStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMAuthorityReconcilingStateChange
        public XIMAuthorityReconcilingStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMAuthorityReconciliationType AuthorityReconciliationType
        {
            get
            {
                return XIMStateChangePlugin.XIMAuthorityReconcilingStateChange_AuthorityReconciliationType(m_Self);
            }
        }
        
        public bool WasLocal
        {
            get
            {
                return XIMStateChangePlugin.XIMAuthorityReconcilingStateChange_WasLocal(m_Self);
            }
        }
        
        public bool IsNowLocal
        {
            get
            {
                return XIMStateChangePlugin.XIMAuthorityReconcilingStateChange_IsNowLocal(m_Self);
            }
        }
    }

    public class XIMAuthorityToPlayerDataReceivedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMAuthorityToPlayerDataReceivedStateChange
        public XIMAuthorityToPlayerDataReceivedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        /// <summary>
        /// Uses the same count and list pattern as the other pointer arrays. The result is null,
        /// never an empty array, when the count is 0 or the list pointer is zero, so callers must
        /// test for null before iterating.
        /// </summary>
        public XIMPlayer[] Receivers
        {
            get
            {
                IntPtr _Receivers = XIMStateChangePlugin.XIMAuthorityToPlayerDataReceivedStateChange_Receivers(m_Self);
                uint _ReceiverCount = XIMStateChangePlugin.XIMAuthorityToPlayerDataReceivedStateChange_ReceiverCount(m_Self);

                if (( _ReceiverCount > 0 ) && ( _Receivers != IntPtr.Zero ))
                {
                    XIMPlayer[] _ReceiversArray = new XIMPlayer[_ReceiverCount];
                    for (int i = 0; i < _ReceiverCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_Receivers, (i * IntPtr.Size));
                        _ReceiversArray[i] = new XIMPlayer(data);
                    }
                    return _ReceiversArray;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public byte[] Message
        {
            get
            {
                // A size of 0 returns null before the message pointer is fetched. Otherwise
                // exactly that many bytes are copied, so a size of 4 gives a 4-byte array.
                uint data_size = XIMStateChangePlugin.XIMAuthorityToPlayerDataReceivedStateChange_MessageSize(m_Self);
                if ( data_size == 0 ) { return null; };

                IntPtr data_ptr = XIMStateChangePlugin.XIMAuthorityToPlayerDataReceivedStateChange_Message(m_Self);

                byte[] data = new byte[data_size];
                Marshal.Copy(data_ptr, data, 0, (int)data_size);
                return data;
            }
        }
    }

    /// <summary>
    /// Exposes a single player handle and nothing else.
    /// </summary>
    public class XIMChatTextConversionPreferenceChangedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMChatTextConversionPreferenceChangedStateChange
        public XIMChatTextConversionPreferenceChangedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Player
        {
            get
            {
                // Wrapped without a zero check, so a wrapper object is returned even if the native
                // call yields a zero pointer; the same holds for every single-player getter in
                // this file.
                return new XIMPlayer(XIMStateChangePlugin.XIMChatTextConversionPreferenceChangedStateChange_Player(m_Self));
            }
        }
    }

    /// <summary>
    /// Combines sender and receiver handles, two speech flags and the UTF-16 message text.
    /// </summary>
    public class XIMChatTextReceivedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMChatTextReceivedStateChange
        public XIMChatTextReceivedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Sender
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMChatTextReceivedStateChange_Sender(m_Self));
            }
        }
        
        /// <summary>
        /// Reads the receiver pointer array before its count. It returns null for zero receivers,
        /// so a message with only a sender gives null here rather than an empty array.
        /// </summary>
        public XIMPlayer[] Receivers
        {
            get
            {
                IntPtr _Receivers = XIMStateChangePlugin.XIMChatTextReceivedStateChange_Receivers(m_Self);
                uint _ReceiverCount = XIMStateChangePlugin.XIMChatTextReceivedStateChange_ReceiverCount(m_Self);

                if (( _ReceiverCount > 0 ) && ( _Receivers != IntPtr.Zero ))
                {
                    XIMPlayer[] _ReceiversArray = new XIMPlayer[_ReceiverCount];
                    for (int i = 0; i < _ReceiverCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_Receivers, (i * IntPtr.Size));
                        _ReceiversArray[i] = new XIMPlayer(data);
                    }
                    return _ReceiversArray;
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Backed by the native WasGeneratedBySpeechToText export.
        /// </summary>
        public bool WasGeneratedByTextToSpeech
        {
            get
            {
                return XIMStateChangePlugin.XIMChatTextReceivedStateChange_WasGeneratedBySpeechToText(m_Self);
            }
        }
        
        public bool WasAlsoSynthesizedToSpeech
        {
            get
            {
                return XIMStateChangePlugin.XIMChatTextReceivedStateChange_WasAlsoSynthesizedToSpeech(m_Self);
            }
        }
        
        public string Message
        {
            get
            {
                // Marshal.PtrToStringUni returns null for a zero pointer and otherwise reads up to
                // the first null character.
                return Marshal.PtrToStringUni(XIMStateChangePlugin.XIMChatTextReceivedStateChange_Message(m_Self));
            }
        }
    }

    /// <summary>
    /// Reports the reservation string, its duration in milliseconds, a result with an error detail,
    /// and a list of Xbox user ids.
    /// </summary>
    public class XIMCreateOutOfBandReservationCompletedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMCreateOutOfBandReservationCompletedStateChange
        public XIMCreateOutOfBandReservationCompletedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        /// <summary>
        /// Returns the native count directly; XboxUserIds calls the same export again instead of
        /// using this property.
        /// </summary>
        public uint XboxUserIdCount
        {
            get
            {
                return XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIdCount(m_Self);
            }
        }
        
        public string[] XboxUserIds
        {
            get
            {
                IntPtr _XboxUserIds = XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIds(m_Self);
                uint _XboxUserIdCount = XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIdCount(m_Self);

                // Null when the count is 0 or the list pointer is zero. Otherwise each slot holds
                // a pointer to a UTF-16 id converted with PtrToStringUni, so with 2 ids the second
                // pointer sits at offset IntPtr.Size.
                if (( _XboxUserIdCount > 0 ) && ( _XboxUserIds != IntPtr.Zero ))
                {
                    string[] _XboxUserIdsArray = new string[_XboxUserIdCount];
                    for (int i = 0; i < _XboxUserIdCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_XboxUserIds, (i * IntPtr.Size));
                        _XboxUserIdsArray[i] = (Marshal.PtrToStringUni(data));
                    }
                    return _XboxUserIdsArray;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public string OutOfBandReservation
        {
            get
            {
                return Marshal.PtrToStringUni(XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_OutOfBandReservation(m_Self));
            }
        }
        
        public uint ReservationDurationInMilliseconds
        {
            get
            {
                // An unsigned count of milliseconds, so 30000 would be thirty seconds.
                return XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_ReservationDurationInMilliseconds(m_Self);
            }
        }
        
        public XIMCreateOutOfBandReservationResult Result
        {
            get
            {
                return XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_Result(m_Self);
            }
        }
        
        public int ErrorDetail
        {
            get
            {
                return XIMStateChangePlugin.XIMCreateOutOfBandReservationCompletedStateChange_ErrorDetail(m_Self);
            }
        }
    }

    /// <summary>
    /// Adds no properties: beyond the base state change, the subclass type itself is all it
    /// conveys.
    /// </summary>
    public class XIMJoinableNetworkQueryStoppedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMJoinableNetworkQueryStoppedStateChange
        public XIMJoinableNetworkQueryStoppedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
    }

    /// <summary>
    /// Reports three separate lists for new, modified and removed networks, each read from its own
    /// count and list pair on every access.
    /// </summary>
    public class XIMJoinableNetworkQueryUpdatedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMJoinableNetworkQueryUpdatedStateChange
        public XIMJoinableNetworkQueryUpdatedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMJoinableNetworkInformation[] NewJoinableNetworkInformationList
        {
            get
            {
                // Null when there are no new networks. With 2 new entries the pointers are read at
                // offsets 0 and IntPtr.Size and each is wrapped in its own
                // XIMJoinableNetworkInformation.
                IntPtr _NewJoinableNetworkInformationList = XIMStateChangePlugin.XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationList(m_Self);
                uint _NewJoinableNetworkInformationCount = XIMStateChangePlugin.XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationCount(m_Self);

                if (( _NewJoinableNetworkInformationCount > 0 ) && ( _NewJoinableNetworkInformationList != IntPtr.Zero ))
                {
                    XIMJoinableNetworkInformation[] _NewJoinableNetworkInformationArray = new XIMJoinableNetworkInformation[_NewJoinableNetworkInformationCount];
                    for (int i = 0; i < _NewJoinableNetworkInformationCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_NewJoinableNetworkInformationList, (i * IntPtr.Size));
                        _NewJoinableNetworkInformationArray[i] = new XIMJoinableNetworkInformation(data);
                    }
                    return _NewJoinableNetworkInformationArray;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public XIMJoinableNetworkInformation[] ModifiedJoinableNetworkInformationList
        {
            get
            {
                // Uses the same pattern for modified networks, so an update holding only removals
                // gives null here, not an empty array.
                IntPtr _ModifiedJoinableNetworkInformationList = XIMStateChangePlugin.XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationList(m_Self);
                uint _ModifiedJoinableNetworkInformationCount = XIMStateChangePlugin.XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationCount(m_Self);

                if (( _ModifiedJoinableNetworkInformationCount > 0 ) && ( _ModifiedJoinableNetworkInformationList != IntPtr.Zero ))
                {
                    XIMJoinableNetworkInformation[] _ModifiedJoinableNetworkInformationArray = new XIMJoinableNetworkInformation[_ModifiedJoinableNetworkInformationCount];
                    for (int i = 0; i < _ModifiedJoinableNetworkInformationCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_ModifiedJoinableNetworkInformationList, (i * IntPtr.Size));
                        _ModifiedJoinableNetworkInformationArray[i] = new XIMJoinableNetworkInformation(data);
                    }
                    return _ModifiedJoinableNetworkInformationArray;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public XIMJoinableNetworkInformation[] RemovedJoinableNetworkInformationList
        {
            get
            {
                // Removed networks still come back as XIMJoinableNetworkInformation wrappers
                // around the native pointers the update supplies.
                IntPtr _RemovedJoinableNetworkInformationList = XIMStateChangePlugin.XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationList(m_Self);
                uint _RemovedJoinableNetworkInformationCount = XIMStateChangePlugin.XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationCount(m_Self);

                if (( _RemovedJoinableNetworkInformationCount > 0 ) && ( _RemovedJoinableNetworkInformationList != IntPtr.Zero ))
                {
                    XIMJoinableNetworkInformation[] _RemovedJoinableNetworkInformationArray = new XIMJoinableNetworkInformation[_RemovedJoinableNetworkInformationCount];
                    for (int i = 0; i < _RemovedJoinableNetworkInformationCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_RemovedJoinableNetworkInformationList, (i * IntPtr.Size));
                        _RemovedJoinableNetworkInformationArray[i] = new XIMJoinableNetworkInformation(data);
                    }
                    return _RemovedJoinableNetworkInformationArray;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Both values are fetched from native code on each access, so two reads can differ only if the
    /// native data behind m_Self differs.
    /// </summary>
    public class XIMMatchmakingProgressUpdatedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMMatchmakingProgressUpdatedStateChange
        public XIMMatchmakingProgressUpdatedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMMatchmakingStatus MatchmakingStatus
        {
            get
            {
                return XIMStateChangePlugin.XIMMatchmakingProgressUpdatedStateChange_MatchmakingStatus(m_Self);
            }
        }
        
        public uint EstimatedMatchWaitTimeInMilliseconds
        {
            get
            {
                return XIMStateChangePlugin.XIMMatchmakingProgressUpdatedStateChange_EstimatedMatchWaitTimeInMilliseconds(m_Self);
            }
        }
    }

    /// <summary>
    /// MatchmakingConfiguration is wrapped whatever MoveToNetworkType reports, with no check for a
    /// zero pointer.
    /// </summary>
    public class XIMMoveToNetworkStartingStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMMoveToNetworkStartingStateChange
        public XIMMoveToNetworkStartingStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMMoveToNetworkType MoveToNetworkType
        {
            get
            {
                return XIMStateChangePlugin.XIMMoveToNetworkStartingStateChange_MoveToNetworkType(m_Self);
            }
        }
        
        public XIMMatchmakingConfiguration MatchmakingConfiguration
        {
            get
            {
                return new XIMMatchmakingConfiguration(XIMStateChangePlugin.XIMMoveToNetworkStartingStateChange_MatchmakingConfiguration(m_Self));
            }
        }
    }

    /// <summary>
    /// Mirrors XIMMoveToNetworkStartingStateChange field for field, but reads the succeeded-state
    /// exports.
    /// </summary>
    public class XIMMoveToNetworkSucceededStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMMoveToNetworkSucceededStateChange
        public XIMMoveToNetworkSucceededStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMMoveToNetworkType MoveToNetworkType
        {
            get
            {
                return XIMStateChangePlugin.XIMMoveToNetworkSucceededStateChange_MoveToNetworkType(m_Self);
            }
        }
        
        public XIMMatchmakingConfiguration MatchmakingConfiguration
        {
            get
            {
                return new XIMMatchmakingConfiguration(XIMStateChangePlugin.XIMMoveToNetworkSucceededStateChange_MatchmakingConfiguration(m_Self));
            }
        }
    }

    /// <summary>
    /// Exposes property names only; a value can be read separately through
    /// XIM.GetNetworkCustomProperty using one of these names.
    /// </summary>
    public class XIMNetworkCustomPropertiesChangedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMNetworkCustomPropertiesChangedStateChange
        public XIMNetworkCustomPropertiesChangedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public string[] PropertyNames
        {
            get
            {
                // The names form a pointer array of UTF-16 strings, so with a count of 2 the
                // second name's pointer sits at offset IntPtr.Size. The result is null when the
                // count is 0 or the pointer is zero.
                IntPtr _PropertyNames = XIMStateChangePlugin.XIMNetworkCustomPropertiesChangedStateChange_PropertyNames(m_Self);
                uint _PropertyCount = XIMStateChangePlugin.XIMNetworkCustomPropertiesChangedStateChange_PropertyCount(m_Self);

                if (( _PropertyCount > 0 ) && ( _PropertyNames != IntPtr.Zero ))
                {
                    string[] _PropertyNamesArray = new string[_PropertyCount];
                    for (int i = 0; i < _PropertyCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_PropertyNames, (i * IntPtr.Size));
                        _PropertyNamesArray[i] = (Marshal.PtrToStringUni(data));
                    }
                    return _PropertyNamesArray;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Reason and ErrorDetail are separate native reads; ErrorDetail is passed through as a raw
    /// signed int.
    /// </summary>
    public class XIMNetworkExitedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMNetworkExitedStateChange
        public XIMNetworkExitedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMNetworkExitReason Reason
        {
            get
            {
                return XIMStateChangePlugin.XIMNetworkExitedStateChange_Reason(m_Self);
            }
        }
        
        public int ErrorDetail
        {
            get
            {
                return XIMStateChangePlugin.XIMNetworkExitedStateChange_ErrorDetail(m_Self);
            }
        }
    }

    /// <summary>
    /// Pairs a player handle with the names of that player's changed properties, using the same
    /// pointer-array layout as the network variant.
    /// </summary>
    public class XIMPlayerCustomPropertiesChangedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerCustomPropertiesChangedStateChange
        public XIMPlayerCustomPropertiesChangedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Player
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerCustomPropertiesChangedStateChange_Player(m_Self));
            }
        }
        
        public string[] PropertyNames
        {
            get
            {
                IntPtr _PropertyNames = XIMStateChangePlugin.XIMPlayerCustomPropertiesChangedStateChange_PropertyNames(m_Self);
                uint _PropertyCount = XIMStateChangePlugin.XIMPlayerCustomPropertiesChangedStateChange_PropertyCount(m_Self);

                if (( _PropertyCount > 0 ) && ( _PropertyNames != IntPtr.Zero ))
                {
                    string[] _PropertyNamesArray = new string[_PropertyCount];
                    for (int i = 0; i < _PropertyCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_PropertyNames, (i * IntPtr.Size));
                        _PropertyNamesArray[i] = (Marshal.PtrToStringUni(data));
                    }
                    return _PropertyNamesArray;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Exposes one player handle, wrapped afresh on each read.
    /// </summary>
    public class XIMPlayerJoinedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerJoinedStateChange
        public XIMPlayerJoinedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Player
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerJoinedStateChange_Player(m_Self));
            }
        }
    }

    /// <summary>
    /// Player, Reason and ErrorDetail are three independent native reads on one handle.
    /// </summary>
    public class XIMPlayerLeftStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerLeftStateChange
        public XIMPlayerLeftStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Player
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerLeftStateChange_Player(m_Self));
            }
        }
        
        public XIMPlayerLeftReason Reason
        {
            get
            {
                return XIMStateChangePlugin.XIMPlayerLeftStateChange_Reason(m_Self);
            }
        }
        
        public int ErrorDetail
        {
            get
            {
                return XIMStateChangePlugin.XIMPlayerLeftStateChange_ErrorDetail(m_Self);
            }
        }
    }

    /// <summary>
    /// Exposes a single player handle, with no details of the change itself.
    /// </summary>
    public class XIMPlayerRolesAndSkillConfigurationChangedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerRolesAndSkillConfigurationChangedStateChange
        public XIMPlayerRolesAndSkillConfigurationChangedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Player
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerRolesAndSkillConfigurationChangedStateChange_Player(m_Self));
            }
        }
    }

    /// <summary>
    /// Like the roles-and-skill change, it carries only a player handle.
    /// </summary>
    public class XIMPlayerTeamIndexChangedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerTeamIndexChangedStateChange
        public XIMPlayerTeamIndexChangedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Player
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerTeamIndexChangedStateChange_Player(m_Self));
            }
        }
    }

    /// <summary>
    /// Has a sender and a byte message but no receiver list.
    /// </summary>
    public class XIMPlayerToAuthorityDataReceivedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerToAuthorityDataReceivedStateChange
        public XIMPlayerToAuthorityDataReceivedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Sender
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerToAuthorityDataReceivedStateChange_Sender(m_Self));
            }
        }
        
        public byte[] Message
        {
            get
            {
                // A size of 0 returns null without fetching the message pointer.
                uint data_size = XIMStateChangePlugin.XIMPlayerToAuthorityDataReceivedStateChange_MessageSize(m_Self);
                if ( data_size == 0 ) { return null; };

                IntPtr data_ptr = XIMStateChangePlugin.XIMPlayerToAuthorityDataReceivedStateChange_Message(m_Self);

                byte[] data = new byte[data_size];
                Marshal.Copy(data_ptr, data, 0, (int)data_size);
                return data;
            }
        }
    }

    /// <summary>
    /// Adds a receiver list to the sender and message pattern of the player-to-authority variant.
    /// </summary>
    public class XIMPlayerToPlayerDataReceivedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMPlayerToPlayerDataReceivedStateChange
        public XIMPlayerToPlayerDataReceivedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMPlayer Sender
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMPlayerToPlayerDataReceivedStateChange_Sender(m_Self));
            }
        }
        
        public XIMPlayer[] Receivers
        {
            get
            {
                // Null when the receiver count is 0 or the pointer is zero. With 3 receivers,
                // three new XIMPlayer wrappers are built on each read.
                IntPtr _Receivers = XIMStateChangePlugin.XIMPlayerToPlayerDataReceivedStateChange_Receivers(m_Self);
                uint _ReceiverCount = XIMStateChangePlugin.XIMPlayerToPlayerDataReceivedStateChange_ReceiverCount(m_Self);

                if (( _ReceiverCount > 0 ) && ( _Receivers != IntPtr.Zero ))
                {
                    XIMPlayer[] _ReceiversArray = new XIMPlayer[_ReceiverCount];
                    for (int i = 0; i < _ReceiverCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_Receivers, (i * IntPtr.Size));
                        _ReceiversArray[i] = new XIMPlayer(data);
                    }
                    return _ReceiversArray;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public byte[] Message
        {
            get
            {
                // Copies exactly MessageSize bytes, so a size of 256 gives a 256-byte array.
                uint data_size = XIMStateChangePlugin.XIMPlayerToPlayerDataReceivedStateChange_MessageSize(m_Self);
                if ( data_size == 0 ) { return null; };

                IntPtr data_ptr = XIMStateChangePlugin.XIMPlayerToPlayerDataReceivedStateChange_Message(m_Self);

                byte[] data = new byte[data_size];
                Marshal.Copy(data_ptr, data, 0, (int)data_size);
                return data;
            }
        }
    }

    /// <summary>
    /// Pairs a social group value with a list of joinable Xbox user ids, each converted from
    /// UTF-16.
    /// </summary>
    public class XIMRequestJoinableXboxUserIdsCompletedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMRequestJoinableXboxUserIdsCompletedStateChange
        public XIMRequestJoinableXboxUserIdsCompletedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMSocialGroup SocialGroup
        {
            get
            {
                return XIMStateChangePlugin.XIMRequestJoinableXboxUserIdsCompletedStateChange_SocialGroup(m_Self);
            }
        }
        
        public string[] JoinableXboxUserIds
        {
            get
            {
                // The id pointer array is read before its count; an empty or absent list gives
                // null, so callers must check before iterating.
                IntPtr _JoinableXboxUserIds = XIMStateChangePlugin.XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIds(m_Self);
                uint _JoinableXboxUserIdCount = XIMStateChangePlugin.XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIdCount(m_Self);

                if (( _JoinableXboxUserIdCount > 0 ) && ( _JoinableXboxUserIds != IntPtr.Zero ))
                {
                    string[] _JoinableXboxUserIdsArray = new string[_JoinableXboxUserIdCount];
                    for (int i = 0; i < _JoinableXboxUserIdCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_JoinableXboxUserIds, (i * IntPtr.Size));
                        _JoinableXboxUserIdsArray[i] = (Marshal.PtrToStringUni(data));
                    }
                    return _JoinableXboxUserIdsArray;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Reports a queue type together with the handle of a target player.
    /// </summary>
    public class XIMSendQueueAlertTriggeredStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMSendQueueAlertTriggeredStateChange
        public XIMSendQueueAlertTriggeredStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMSendQueueType SendQueueType
        {
            get
            {
                return XIMStateChangePlugin.XIMSendQueueAlertTriggeredStateChange_SendQueueType(m_Self);
            }
        }
        
        public XIMPlayer TargetPlayer
        {
            get
            {
                return new XIMPlayer(XIMStateChangePlugin.XIMSendQueueAlertTriggeredStateChange_TargetPlayer(m_Self));
            }
        }
    }

    /// <summary>
    /// A reason enum plus a raw int error detail, read by two separate native calls.
    /// </summary>
    public class XIMShowInviteUiCompletedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMShowInviteUiCompletedStateChange
        public XIMShowInviteUiCompletedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMShowInviteUiCompletedReason Reason
        {
            get
            {
                return XIMStateChangePlugin.XIMShowInviteUiCompletedStateChange_Reason(m_Self);
            }
        }
        
        public int ErrorDetail
        {
            get
            {
                return XIMStateChangePlugin.XIMShowInviteUiCompletedStateChange_ErrorDetail(m_Self);
            }
        }
    }

    /// <summary>
    /// Result and ErrorDetail alongside the initial list of joinable networks found by the query.
    /// </summary>
    public class XIMStartJoinableNetworkQueryCompletedStateChange : XIMStateChange
    {
        // Constructor to convert a XIMStateChange to XIMStartJoinableNetworkQueryCompletedStateChange
        public XIMStartJoinableNetworkQueryCompletedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }
                    
        public XIMStartJoinableNetworkQueryResult Result
        {
            get
            {
                return XIMStateChangePlugin.XIMStartJoinableNetworkQueryCompletedStateChange_Result(m_Self);
            }
        }
        
        public int ErrorDetail
        {
            get
            {
                return XIMStateChangePlugin.XIMStartJoinableNetworkQueryCompletedStateChange_ErrorDetail(m_Self);
            }
        }
        
        public XIMJoinableNetworkInformation[] JoinableNetworkInformationList
        {
            get
            {
                // Null when the count is 0 or the list pointer is zero; otherwise one
                // XIMJoinableNetworkInformation is built per slot, read at i * IntPtr.Size.
                IntPtr _JoinableNetworkInformationList = XIMStateChangePlugin.XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationList(m_Self);
                uint _JoinableNetworkInformationCount = XIMStateChangePlugin.XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationCount(m_Self);

                if (( _JoinableNetworkInformationCount > 0 ) && ( _JoinableNetworkInformationList != IntPtr.Zero ))
                {
                    XIMJoinableNetworkInformation[] _JoinableNetworkInformationArray = new XIMJoinableNetworkInformation[_JoinableNetworkInformationCount];
                    for (int i = 0; i < _JoinableNetworkInformationCount; i++)
                    {
                        IntPtr data = Marshal.ReadIntPtr(_JoinableNetworkInformationList, (i * IntPtr.Size));
                        _JoinableNetworkInformationArray[i] = new XIMJoinableNetworkInformation(data);
                    }
                    return _JoinableNetworkInformationArray;
                }
                else
                {
                    return null;
                }
            }
        }
    }

}
