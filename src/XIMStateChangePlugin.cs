/*
 * Declares the native entry points that read single fields from an XIM state-change handle. Each
 * function takes that handle as self and returns one value: an enum, a count, a one-byte flag, a
 * message size, or an IntPtr to a byte buffer, a UTF-16 string or an array of further native
 * pointers. The wrapper classes in XIMStateChanges call these on every property read and pair each
 * Count or Size export with its list or message pointer. EntryPoint repeats each export name, so
 * the binding survives a rename of the managed method. On 32-bit x86, StdCall must match how the
 * exports were built, or the stack is left unbalanced after each call.
 */
namespace Xim
{
	using System;
	using System.Runtime.InteropServices;

	public class XIMStateChangePlugin
	{
		/// <summary>
		/// Works on any state-change handle. The subclass constructors in XIMStateChanges do no
		/// type check of their own, so this tag is the value to consult before choosing one.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMStateChange_StateChangeType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMStateChangeType XIMStateChange_StateChangeType(IntPtr self);
		/// <summary>
		/// Returns a player handle, which XIMPlayerJoinedStateChange.Player wraps in a new
		/// XIMPlayer on each read without testing for zero.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerJoinedStateChange_Player", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerJoinedStateChange_Player(IntPtr self);
		/// <summary>
		/// The player handle from a player-left change, wrapped afresh each time
		/// XIMPlayerLeftStateChange.Player is read.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerLeftStateChange_Player", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerLeftStateChange_Player(IntPtr self);
		/// <summary>
		/// Reason and ErrorDetail are separate fields of the same player-left handle; ErrorDetail
		/// is a signed int that the wrapper passes through unchanged.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerLeftStateChange_Reason", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMPlayerLeftReason XIMPlayerLeftStateChange_Reason(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerLeftStateChange_ErrorDetail", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern int XIMPlayerLeftStateChange_ErrorDetail(IntPtr self);
		/// <summary>
		/// The starting and succeeded handles expose the same two fields through separate exports.
		/// Each MatchmakingConfiguration pointer is wrapped in XIMMatchmakingConfiguration without
		/// checking the move type first.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMMoveToNetworkStartingStateChange_MoveToNetworkType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMMoveToNetworkType XIMMoveToNetworkStartingStateChange_MoveToNetworkType(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMMoveToNetworkStartingStateChange_MatchmakingConfiguration", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMMoveToNetworkStartingStateChange_MatchmakingConfiguration(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMMoveToNetworkSucceededStateChange_MoveToNetworkType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMMoveToNetworkType XIMMoveToNetworkSucceededStateChange_MoveToNetworkType(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMMoveToNetworkSucceededStateChange_MatchmakingConfiguration", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMMoveToNetworkSucceededStateChange_MatchmakingConfiguration(IntPtr self);
		/// <summary>
		/// Read by XIMNetworkExitedStateChange.Reason; the matching ErrorDetail below is a second
		/// call on the same handle.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkExitedStateChange_Reason", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMNetworkExitReason XIMNetworkExitedStateChange_Reason(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkExitedStateChange_ErrorDetail", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern int XIMNetworkExitedStateChange_ErrorDetail(IntPtr self);
		/// <summary>
		/// Team-index and roles-and-skill changes carry only the affected player's handle; no other
		/// field of these two changes is exported here.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerTeamIndexChangedStateChange_Player", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerTeamIndexChangedStateChange_Player(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerRolesAndSkillConfigurationChangedStateChange_Player", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerRolesAndSkillConfigurationChangedStateChange_Player(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerCustomPropertiesChangedStateChange_Player", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerCustomPropertiesChangedStateChange_Player(IntPtr self);
		/// <summary>
		/// Counts the entries behind PropertyNames, which returns a packed array of pointers to
		/// UTF-16 names; the wrapper reads slot i at offset i * IntPtr.Size.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerCustomPropertiesChangedStateChange_PropertyCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMPlayerCustomPropertiesChangedStateChange_PropertyCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerCustomPropertiesChangedStateChange_PropertyNames", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerCustomPropertiesChangedStateChange_PropertyNames(IntPtr self);
		/// <summary>
		/// Same count and name-array layout as the player variant above, but the network variant
		/// exports no player handle.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkCustomPropertiesChangedStateChange_PropertyCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMNetworkCustomPropertiesChangedStateChange_PropertyCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkCustomPropertiesChangedStateChange_PropertyNames", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMNetworkCustomPropertiesChangedStateChange_PropertyNames(IntPtr self);
		/// <summary>
		/// SocialGroup, the id count and the id pointer array are three separate reads on one
		/// completed-request handle. The wrapper converts each id with Marshal.PtrToStringUni.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMRequestJoinableXboxUserIdsCompletedStateChange_SocialGroup", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMSocialGroup XIMRequestJoinableXboxUserIdsCompletedStateChange_SocialGroup(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIdCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIdCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIds", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIds(IntPtr self);
		/// <summary>
		/// Sender, receiver list and message for player-to-player data. ReceiverCount sizes the
		/// player-pointer array, and MessageSize gives the byte length the wrapper copies from
		/// Message.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToPlayerDataReceivedStateChange_Sender", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerToPlayerDataReceivedStateChange_Sender(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToPlayerDataReceivedStateChange_ReceiverCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMPlayerToPlayerDataReceivedStateChange_ReceiverCount(IntPtr self);
		/// <summary>
		/// A size of 0 makes the wrapper return null without calling the Message export, so Message
		/// is fetched only for non-empty payloads.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToPlayerDataReceivedStateChange_MessageSize", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMPlayerToPlayerDataReceivedStateChange_MessageSize(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToPlayerDataReceivedStateChange_Receivers", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerToPlayerDataReceivedStateChange_Receivers(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToPlayerDataReceivedStateChange_Message", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerToPlayerDataReceivedStateChange_Message(IntPtr self);
		/// <summary>
		/// Player-to-authority data has a sender and a message but no receiver exports.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToAuthorityDataReceivedStateChange_Sender", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerToAuthorityDataReceivedStateChange_Sender(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToAuthorityDataReceivedStateChange_MessageSize", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMPlayerToAuthorityDataReceivedStateChange_MessageSize(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMPlayerToAuthorityDataReceivedStateChange_Message", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMPlayerToAuthorityDataReceivedStateChange_Message(IntPtr self);
		/// <summary>
		/// Authority-to-player data has receivers and a message but no sender export.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityToPlayerDataReceivedStateChange_ReceiverCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMAuthorityToPlayerDataReceivedStateChange_ReceiverCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityToPlayerDataReceivedStateChange_MessageSize", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMAuthorityToPlayerDataReceivedStateChange_MessageSize(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityToPlayerDataReceivedStateChange_Receivers", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMAuthorityToPlayerDataReceivedStateChange_Receivers(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityToPlayerDataReceivedStateChange_Message", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMAuthorityToPlayerDataReceivedStateChange_Message(IntPtr self);
		/// <summary>
		/// Unlike every other entry here it takes no self handle and returns a new native pointer;
		/// no wrapper in XIMStateChanges calls it.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconcilingStateChange_Create", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMAuthorityReconcilingStateChange_Create();
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconcilingStateChange_AuthorityReconciliationType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMAuthorityReconciliationType XIMAuthorityReconcilingStateChange_AuthorityReconciliationType(IntPtr self);
		/// <summary>
		/// Marshalled as a one-byte bool (U1), so any non-zero byte reads as true. Without the
		/// attribute, the default bool return marshalling expects a four-byte value and would read
		/// bytes the native function never set.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconcilingStateChange_WasLocal", 
			CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool XIMAuthorityReconcilingStateChange_WasLocal(IntPtr self);
		/// <summary>
		/// Uses the same one-byte marshalling as WasLocal; the wrapper exposes the two as
		/// independent bools read on each access.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconcilingStateChange_IsNowLocal", 
			CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool XIMAuthorityReconcilingStateChange_IsNowLocal(IntPtr self);
		/// <summary>
		/// Count and collection form a pair: the collection is a pointer array of
		/// reconciliation-data handles that the wrapper turns into XIMReconciliationData objects.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconciledLocalStateChange_AuthorityReconciliationType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMAuthorityReconciliationType XIMAuthorityReconciledLocalStateChange_AuthorityReconciliationType(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconciledLocalStateChange_ReconciliationDataCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMAuthorityReconciledLocalStateChange_ReconciliationDataCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconciledLocalStateChange_ReconciliationDataCollection", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMAuthorityReconciledLocalStateChange_ReconciliationDataCollection(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconciledRemoteStateChange_AuthorityReconciliationType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMAuthorityReconciliationType XIMAuthorityReconciledRemoteStateChange_AuthorityReconciliationType(IntPtr self);
		/// <summary>
		/// Gives the byte length of the buffer returned by the Message export. The wrapper copies
		/// exactly that many bytes and has no zero-size shortcut.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconciledRemoteStateChange_ReconciledDataSize", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMAuthorityReconciledRemoteStateChange_ReconciledDataSize(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMAuthorityReconciledRemoteStateChange_Message", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMAuthorityReconciledRemoteStateChange_Message(IntPtr self);
		/// <summary>
		/// Sender and receivers are player handles; the receivers form a pointer array sized by
		/// ReceiverCount.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextReceivedStateChange_Sender", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMChatTextReceivedStateChange_Sender(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextReceivedStateChange_ReceiverCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMChatTextReceivedStateChange_ReceiverCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextReceivedStateChange_Receivers", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMChatTextReceivedStateChange_Receivers(IntPtr self);
		/// <summary>
		/// Both speech flags use the same one-byte U1 bool marshalling as the authority flags
		/// above.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextReceivedStateChange_WasGeneratedBySpeechToText", 
			CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool XIMChatTextReceivedStateChange_WasGeneratedBySpeechToText(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextReceivedStateChange_WasAlsoSynthesizedToSpeech", 
			CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool XIMChatTextReceivedStateChange_WasAlsoSynthesizedToSpeech(IntPtr self);
		/// <summary>
		/// Returns a pointer to a UTF-16 string, which the wrapper reads with
		/// Marshal.PtrToStringUni up to the first null character.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextReceivedStateChange_Message", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMChatTextReceivedStateChange_Message(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMChatTextConversionPreferenceChangedStateChange_Player", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMChatTextConversionPreferenceChangedStateChange_Player(IntPtr self);
		/// <summary>
		/// Status and estimated wait are plain values. The wait is an unsigned count of
		/// milliseconds, so 1500 means one and a half seconds.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMMatchmakingProgressUpdatedStateChange_MatchmakingStatus", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMMatchmakingStatus XIMMatchmakingProgressUpdatedStateChange_MatchmakingStatus(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMMatchmakingProgressUpdatedStateChange_EstimatedMatchWaitTimeInMilliseconds", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMMatchmakingProgressUpdatedStateChange_EstimatedMatchWaitTimeInMilliseconds(IntPtr self);
		/// <summary>
		/// Six fields of one completed-reservation handle: the user-id count and pointer array, the
		/// reservation string, the duration in milliseconds, the result enum and a raw int error
		/// detail.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIdCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIdCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIds", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIds(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMCreateOutOfBandReservationCompletedStateChange_OutOfBandReservation", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMCreateOutOfBandReservationCompletedStateChange_OutOfBandReservation(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMCreateOutOfBandReservationCompletedStateChange_ReservationDurationInMilliseconds", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMCreateOutOfBandReservationCompletedStateChange_ReservationDurationInMilliseconds(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMCreateOutOfBandReservationCompletedStateChange_Result", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMCreateOutOfBandReservationResult XIMCreateOutOfBandReservationCompletedStateChange_Result(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMCreateOutOfBandReservationCompletedStateChange_ErrorDetail", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern int XIMCreateOutOfBandReservationCompletedStateChange_ErrorDetail(IntPtr self);
		/// <summary>
		/// Returns the queue type; TargetPlayer below returns a player handle that the wrapper
		/// wraps without a zero check.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMSendQueueAlertTriggeredStateChange_SendQueueType", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMSendQueueType XIMSendQueueAlertTriggeredStateChange_SendQueueType(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMSendQueueAlertTriggeredStateChange_TargetPlayer", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMSendQueueAlertTriggeredStateChange_TargetPlayer(IntPtr self);
		/// <summary>
		/// Reason and ErrorDetail of the invite-UI completion are read by two separate calls.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMShowInviteUiCompletedStateChange_Reason", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMShowInviteUiCompletedReason XIMShowInviteUiCompletedStateChange_Reason(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMShowInviteUiCompletedStateChange_ErrorDetail", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern int XIMShowInviteUiCompletedStateChange_ErrorDetail(IntPtr self);
		/// <summary>
		/// Returns a single XIMNetworkConfigurationChanged value rather than a handle, so nothing
		/// needs wrapping.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkConfigurationChangedStateChange_NetworkConfigurationChanged", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMNetworkConfigurationChanged XIMNetworkConfigurationChangedStateChange_NetworkConfigurationChanged(IntPtr self);
		/// <summary>
		/// Result, ErrorDetail and the initial list of joinable-network handles; the list is a
		/// pointer array sized by JoinableNetworkInformationCount.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMStartJoinableNetworkQueryCompletedStateChange_Result", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern XIMStartJoinableNetworkQueryResult XIMStartJoinableNetworkQueryCompletedStateChange_Result(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMStartJoinableNetworkQueryCompletedStateChange_ErrorDetail", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern int XIMStartJoinableNetworkQueryCompletedStateChange_ErrorDetail(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationList", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationList(IntPtr self);
		/// <summary>
		/// A query-updated handle carries three independent count and list pairs, for new, modified
		/// and removed networks. Each pair is read separately, so one list can be empty while
		/// others are not.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationList", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationList(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationList", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationList(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationCount(IntPtr self);
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationList", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationList(IntPtr self);
	}
}
