/*
 * Declares the managed bindings to the native XIM library and a thin wrapper over one of its
 * objects. Three static classes hold StdCall entry points: one for network configuration, one for
 * joinable-network query filters and one for team configuration. In each, every call except Create
 * takes an opaque native handle as its first argument. The enums mirror integer and bit-flag
 * values that cross the native boundary. XIMTeamConfiguration keeps one non-zero handle in m_Self
 * and sends each property read and write straight to the matching XIMTeamConfigurationPlugin call,
 * so it holds no copy of the values.
 */
using System;
using System.Runtime.InteropServices;
using UnityAOT;

namespace Xim
{
    /// <summary>
    /// Static entry points into the XIM native library for a network configuration object. Create
    /// yields the handle that the other calls take as self, and Dispose is declared to accept that
    /// same handle. Every import uses StdCall, so the callee cleans the stack; if the native
    /// exports used another convention, 32-bit calls would unbalance the stack.
    /// </summary>
    public class XIMNetworkConfigurationPlugin
    {
        /// <summary>
        /// Returns a raw native pointer as IntPtr; this is the self argument expected by every
        /// other member of this class.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_Create",
            CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMNetworkConfiguration_Create();
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_Dispose",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_Dispose(IntPtr self);
        /// <summary>
        /// The flags enum is marshalled as its underlying 32-bit int, so the value can be any
        /// OR-combination of XIMAllowedPlayerJoins bits, not just one named member.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_AllowedPlayerJoins",
            CallingConvention = CallingConvention.StdCall)]
        public static extern XIMAllowedPlayerJoins XIMNetworkConfiguration_AllowedPlayerJoins(IntPtr self);
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetAllowedPlayerJoins",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetAllowedPlayerJoins(IntPtr self, XIMAllowedPlayerJoins value);
        /// <summary>
        /// UInt64 crosses the boundary as a plain 64-bit value with no conversion.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_CustomGameMode",
            CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 XIMNetworkConfiguration_CustomGameMode(IntPtr self);
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetCustomGameMode",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetCustomGameMode(IntPtr self, UInt64 value);
        /// <summary>
        /// Under standard .NET marshaling, a returned LPWStr is copied into a new managed string
        /// and the native buffer is then released with CoTaskMemFree, so the native side must
        /// allocate the returned string that way.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_Description",
            CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public static extern string XIMNetworkConfiguration_Description(IntPtr self);
        /// <summary>
        /// The managed string is copied into a temporary null-terminated UTF-16 buffer that lives
        /// only for this call, so native code must copy the text if it keeps it; a null string is
        /// passed as a null pointer.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetDescription",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetDescription(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)]string value);
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_DlcModes",
            CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 XIMNetworkConfiguration_DlcModes(IntPtr self);
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetDlcModes",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetDlcModes(IntPtr self, UInt64 value);
        /// <summary>
        /// The map index is an unsigned 32-bit value, so it can never be negative on either side.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_MapIndex",
            CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 XIMNetworkConfiguration_MapIndex(IntPtr self);
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetMapIndex",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetMapIndex(IntPtr self, UInt32 value);
        /// <summary>
        /// Same string-return rule as Description: the result is copied to a managed string and the
        /// native buffer is freed by the marshaller.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_Passcode",
            CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public static extern string XIMNetworkConfiguration_Passcode(IntPtr self);
        /// <summary>
        /// As with SetDescription, the UTF-16 copy of the passcode only exists for the duration of
        /// the call.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetPasscode",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetPasscode(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)]string value);
        /// <summary>
        /// Required roles travel as a single byte, which limits the value to 0 through 255.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_RequiredRoles",
            CallingConvention = CallingConvention.StdCall)]
        public static extern byte XIMNetworkConfiguration_RequiredRoles(IntPtr self);
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetRequiredRoles",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetRequiredRoles(IntPtr self, byte value);
        /// <summary>
        /// U1 marshals bool as a single byte. Without it, P/Invoke would treat the return as a
        /// 4-byte Win32 BOOL and read three bytes the native side never set.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_RequirePlayerRolesAndSkillConfiguration",
            CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool XIMNetworkConfiguration_RequirePlayerRolesAndSkillConfiguration(IntPtr self);
        /// <summary>
        /// The setter also passes the flag as one byte (0 or 1) to match the U1 getter.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetRequirePlayerRolesAndSkillConfiguration",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetRequirePlayerRolesAndSkillConfiguration(IntPtr self, [MarshalAs(UnmanagedType.U1)]bool value);
        /// <summary>
        /// The caller allocates the string array. Because of [Out], the marshaller turns each
        /// native UTF-16 pointer written into it back into a managed string after the call. No
        /// length is passed with the array, so the native side receives only a pointer to its first
        /// element, and the byte result is the only size information returned.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_Tags",
            CallingConvention = CallingConvention.StdCall)]
        public static extern byte XIMNetworkConfiguration_Tags(IntPtr self, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]string[] tags);
        /// <summary>
        /// An LPArray carries no length, so tagCount tells the native side how many pointers to
        /// read. It must not exceed tags.Length: for {"a", "b"}, pass 2. Each string is marshalled
        /// to a temporary UTF-16 buffer for the call only.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_SetTags",
            CallingConvention = CallingConvention.StdCall)]
        public static extern void XIMNetworkConfiguration_SetTags(IntPtr self, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]string[] tags, Int32 tagCount);
        /// <summary>
        /// Returns another raw handle rather than a wrapped object. XIMTeamConfigurationPlugin
        /// declares no Create or Dispose of its own, so team-configuration handles come from
        /// accessors such as this one and TeamConfigurationFilter.
        /// </summary>
        [DllImport("XIM", EntryPoint = "XIMNetworkConfiguration_TeamConfiguration",
            CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr XIMNetworkConfiguration_TeamConfiguration(IntPtr self);
    }

/// <summary>
/// Same handle pattern as the network configuration bindings, for a query-filter object: Create
/// produces the handle, and each getter/setter pair reads or writes one filter field on it.
/// </summary>
public class XIMJoinableNetworkQueryFiltersPlugin
{
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_Create",
        CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr XIMJoinableNetworkQueryFilters_Create();
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_Dispose",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMJoinableNetworkQueryFilters_Dispose(IntPtr self);
    /// <summary>
    /// The custom game mode filter is a 64-bit value, matching the width of the network
    /// configuration's CustomGameMode.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_CustomGameModeFilter",
        CallingConvention = CallingConvention.StdCall)]
    public static extern UInt64 XIMJoinableNetworkQueryFilters_CustomGameModeFilter(IntPtr self);
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_SetCustomGameModeFilter",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMJoinableNetworkQueryFilters_SetCustomGameModeFilter(IntPtr self, UInt64 value);
    /// <summary>
    /// The map index filter is 32-bit unsigned, the same width as XIMNetworkConfiguration_MapIndex.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_MapIndexFilter",
        CallingConvention = CallingConvention.StdCall)]
    public static extern UInt32 XIMJoinableNetworkQueryFilters_MapIndexFilter(IntPtr self);
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_SetMapIndexFilter",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMJoinableNetworkQueryFilters_SetMapIndexFilter(IntPtr self, UInt32 value);
    /// <summary>
    /// Marshalled as a one-byte bool; see the U1 note on the network configuration bindings.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_PasscodeFreeFilter",
        CallingConvention = CallingConvention.StdCall)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool XIMJoinableNetworkQueryFilters_PasscodeFreeFilter(IntPtr self);
    /// <summary>
    /// The setter passes the flag as one byte (0 or 1), matching the getter.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_SetPasscodeFreeFilter",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMJoinableNetworkQueryFilters_SetPasscodeFreeFilter(IntPtr self, [MarshalAs(UnmanagedType.U1)]bool value);
    /// <summary>
    /// Same out-array contract as XIMNetworkConfiguration_Tags: the caller supplies the array, no
    /// length travels with it, and the byte result is returned separately.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_TagFilters",
        CallingConvention = CallingConvention.StdCall)]
    public static extern byte XIMJoinableNetworkQueryFilters_TagFilters(IntPtr self, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]string[] tags);
    /// <summary>
    /// tagCount must match the number of entries the native side may read from tags, as with
    /// XIMNetworkConfiguration_SetTags.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_SetTagFilters",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMJoinableNetworkQueryFilters_SetTagFilters(IntPtr self, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]string[] tags, Int32 tagCount);
    /// <summary>
    /// Returns a team-configuration handle that the XIMTeamConfigurationPlugin calls accept as
    /// self.
    /// </summary>
    [DllImport("XIM", EntryPoint = "XIMJoinableNetworkQueryFilters_TeamConfigurationFilter",
        CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr XIMJoinableNetworkQueryFilters_TeamConfigurationFilter(IntPtr self);
}

/// <summary>
/// Byte-valued accessors on a team-configuration handle, so every count is limited to 0–255.
/// Nothing here checks that the minimum is at most the maximum.
/// </summary>
public class XIMTeamConfigurationPlugin
{
    [DllImport("XIM", EntryPoint = "XIMTeamConfiguration_TeamCount",
        CallingConvention = CallingConvention.StdCall)]
    public static extern byte XIMTeamConfiguration_TeamCount(IntPtr self);
    [DllImport("XIM", EntryPoint = "XIMTeamConfiguration_SetTeamCount",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMTeamConfiguration_SetTeamCount(IntPtr self, byte value);
    [DllImport("XIM", EntryPoint = "XIMTeamConfiguration_MinPlayerCountPerTeam",
        CallingConvention = CallingConvention.StdCall)]
    public static extern byte XIMTeamConfiguration_MinPlayerCountPerTeam(IntPtr self);
    [DllImport("XIM", EntryPoint = "XIMTeamConfiguration_SetMinPlayerCountPerTeam",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMTeamConfiguration_SetMinPlayerCountPerTeam(IntPtr self, byte value);
    [DllImport("XIM", EntryPoint = "XIMTeamConfiguration_MaxPlayerCountPerTeam",
        CallingConvention = CallingConvention.StdCall)]
    public static extern byte XIMTeamConfiguration_MaxPlayerCountPerTeam(IntPtr self);
    [DllImport("XIM", EntryPoint = "XIMTeamConfiguration_SetMaxPlayerCountPerTeam",
        CallingConvention = CallingConvention.StdCall)]
    public static extern void XIMTeamConfiguration_SetMaxPlayerCountPerTeam(IntPtr self, byte value);
}

/// <summary>
/// Like the other enums here, the explicit numbers are what actually cross the native boundary.
/// Renumbering or reordering a member changes its meaning on the native side.
/// </summary>
public enum XIMSocialGroup
{
    Favorites = 0, 
    People = 1, 
}

/// <summary>
/// Plain sequential values from 0 to 4; each member is marshalled as its int value.
/// </summary>
public enum XIMMoveToNetworkType
{
    NewNetwork = 0, 
    UsingProtocolActivatedEventArgs = 1, 
    UsingJoinableXboxUserId = 2, 
    UsingMatchmaking = 3, 
    UsingOutOfBandReservation = 4, 
}

public enum XIMPlayerLeftReason
{
    Normal = 0, 
    Disconnected = 1, 
    NotMoving = 2, 
    KickedByPlayer = 3, 
    NetworkExited = 4, 
    SignedOut = 5, 
}

public enum XIMShowInviteUiCompletedReason
{
    Succeeded = 0, 
    FailedNotInNetwork = 1, 
    FailedPlayerNotSignedIn = 2, 
    FailedInviteUiCurrentlyOpen = 3, 
    FailedEncounteredUnexpectedError = 4, 
}

public enum XIMPlayerChatIndicator
{
    Silent = 0, 
    Talking = 1, 
    Muted = 2, 
    PlatformRestricted = 3, 
    NoChatFocus = 4, 
    Disabled = 5, 
    NoMicrophone = 6, 
}

public enum XIMCreateOutOfBandReservationResult
{
    Succeeded = 0, 
    FailedNetworkFull = 1, 
    FailedUnhandledError = 2, 
}

/// <summary>
/// Each member is a separate bit, so values combine with bitwise OR; for example Local | Invited is
/// 0x3, and None (0) means no bits are set.
/// </summary>
[Flags]
public enum XIMAllowedPlayerJoins
{
    None = 0x0, 
    Local = 0x1, 
    Invited = 0x2, 
    Followed = 0x4, 
    Matchmade = 0x8, 
    Queried = 0x10, 
    OutOfBandReservation = 0x20, 
}

public enum XIMMatchmakingStatus
{
    None = 0, 
    PreparingToSearch = 1, 
    WaitingForPlayerMatchmakingConfiguration = 2, 
    WaitingForPlayerTeamIndex = 3, 
    Searching = 4, 
    RetrievingPotentialMatch = 5, 
    WaitingForRemoteDevices = 6, 
    MeasuringConnectionQuality = 7, 
    EvaluatingConnectivityResults = 8, 
    ConnectingRemoteDevices = 9, 
    RestartingSearch = 10, 
}

public enum XIMNetworkExitReason
{
    CalledLeaveNetwork = 0, 
    LostInternetConnection = 1, 
    XboxLiveServiceTemporarilyUnavailable = 2, 
    NoDirectConnections = 3, 
    VersionMismatch = 4, 
    KickedByPlayer = 5, 
    EncounteredUnrecoverableError = 6, 
    NoLocalUsers = 7, 
    NetworkFull = 8, 
    NetworkNoLongerExists = 9, 
    NetworkNotJoinable = 10, 
    UserMultiplayerRestricted = 11, 
    InvalidNetworkManifest = 12, 
    ApplicationSuspending = 13, 
}

/// <summary>
/// No member is zero, so a value with no bits set has no name. A change to both Description and
/// Passcode is reported as 0x40 | 0x80 = 0xC0.
/// </summary>
[Flags]
public enum XIMNetworkConfigurationChanged
{
    AllowedPlayerJoins = 0x1, 
    TeamConfiguration = 0x2, 
    CustomGameMode = 0x4, 
    DlcModes = 0x8, 
    RequiredRoles = 0x10, 
    RequirePlayerRolesAndSkillConfiguration = 0x20, 
    Description = 0x40, 
    Passcode = 0x80, 
    MapIndex = 0x100, 
    Tags = 0x200, 
}

public enum XIMStartJoinableNetworkQueryResult
{
    Succeeded = 0, 
    FailedXboxLiveServiceTemporarilyUnavailable = 1, 
    NoLocalUsers = 2, 
    FailedUnexpectedError = 3, 
    FailedXboxLiveConsentDenied = 4, 
}

public enum XIMAuthorityReconciliationType
{
    PlayersJoining = 0, 
    AuthorityMoving = 1, 
}

public enum XIMSendQueueType
{
    PlayerToPlayer = 0, 
    AuthorityToPlayer = 1, 
    PlayerToAuthority = 2, 
}

public enum XIMSendType
{
    GuaranteedAndSequential = 0, 
    GuaranteedAndNonsequential = 1, 
    BestEffortAndSequential = 2, 
    BestEffortAndNonsequential = 3, 
}

public enum XIMPlayersToMove
{
    BringOnlyLocalPlayers = 0, 
    BringExistingSocialPlayers = 1, 
}

public enum XIMChatTargets
{
    AllPlayers = 0, 
    SameTeamIndexOnly = 1, 
}

/// <summary>
/// The numbering runs without gaps from 0 to 26; a new member must use the number the native
/// library assigns, not simply the next free one.
/// </summary>
public enum XIMStateChangeType
{
    PlayerJoined = 0, 
    PlayerLeft = 1, 
    MoveToNetworkStarting = 2, 
    MoveToNetworkSucceeded = 3, 
    NetworkExited = 4, 
    PlayerTeamIndexChanged = 5, 
    PlayerRolesAndSkillConfigurationChangedd = 6, 
    PlayerCustomPropertiesChanged = 7, 
    NetworkCustomPropertiesChanged = 8, 
    RequestJoinableXboxUserIdsCompleted = 9, 
    PlayerToPlayerDataReceived = 10, 
    PlayerToAuthorityDataReceived = 11, 
    AuthorityToPlayerDataReceived = 12, 
    AuthorityReconciling = 13, 
    AuthorityReconciledLocal = 14, 
    AuthorityReconciledRemote = 15, 
    ChatTextReceived = 16, 
    ChatTargetsChanged = 17, 
    ChatTextConversionPreferenceChanged = 18, 
    MatchmakingProgressUpdated = 19, 
    CreateOutOfBandReservationCompleted = 20, 
    SendQueueAlertTriggered = 21, 
    ShowInviteUiCompleted = 22, 
    NetworkConfigurationChanged = 23, 
    StartJoinableNetworkQueryCompleted = 24, 
    JoinableNetworkQueryUpdated = 25, 
    JoinableNetworkQueryStopped = 26, 
}

/// <summary>
/// The values run contiguously from 0 to 54, so the integer alone selects the mode and any
/// reordering would select a different one.
/// </summary>
public enum XIMTeamMatchmakingMode
{
    NoTeams2PlayersMinimum2 = 0, 
    NoTeams3PlayersMinimum2 = 1, 
    NoTeams3PlayersMinimum3 = 2, 
    NoTeams4PlayersMinimum2 = 3, 
    NoTeams4PlayersMinimum4 = 4, 
    NoTeams5PlayersMinimum2 = 5, 
    NoTeams5PlayersMinimum5 = 6, 
    NoTeams6PlayersMinimum2 = 7, 
    NoTeams6PlayersMinimum6 = 8, 
    NoTeams8PlayersMinimum2 = 9, 
    NoTeams8PlayersMinimum8 = 10, 
    NoTeams10PlayersMinimum2 = 11, 
    NoTeams10PlayersMinimum10 = 12, 
    NoTeams12PlayersMinimum2 = 13, 
    NoTeams12PlayersMinimum12 = 14, 
    NoTeams16PlayersMinimum2 = 15, 
    NoTeams16PlayersMinimum16 = 16, 
    NoTeams20PlayersMinimum2 = 17, 
    NoTeams20PlayersMinimum20 = 18, 
    NoTeams32PlayersMinimum2 = 19, 
    NoTeams32PlayersMinimum32 = 20, 
    TwoTeams2v2Minimum1PerTeam = 21, 
    TwoTeams2v2Minimum2PerTeam = 22, 
    TwoTeams3v3Minimum1PerTeam = 23, 
    TwoTeams3v3Minimum3PerTeam = 24, 
    TwoTeams4v4Minimum1PerTeam = 25, 
    TwoTeams4v4Minimum4PerTeam = 26, 
    TwoTeams5v5Minimum1PerTeam = 27, 
    TwoTeams5v5Minimum5PerTeam = 28, 
    TwoTeams6v6Minimum1PerTeam = 29, 
    TwoTeams6v6Minimum6PerTeam = 30, 
    TwoTeams8v8Minimum1PerTeam = 31, 
    TwoTeams8v8Minimum8PerTeam = 32, 
    TwoTeams10v10Minimum1PerTeam = 33, 
    TwoTeams10v10Minimum10PerTeam = 34, 
    TwoTeams12v12Minimum1PerTeam = 35, 
    TwoTeams12v12Minimum12PerTeam = 36, 
    TwoTeams16v16Minimum1PerTeam = 37, 
    TwoTeams16v16Minimum16PerTeam = 38, 
    ThreeTeams2v2v2Minimum1PerTeam = 39, 
    ThreeTeams2v2v2Minimum2PerTeam = 40, 
    ThreeTeams3v3v3Minimum1PerTeam = 41, 
    ThreeTeams3v3v3Minimum3PerTeam = 42, 
    ThreeTeams4v4v4Minimum1PerTeam = 43, 
    ThreeTeams4v4v4Minimum4PerTeam = 44, 
    ThreeTeams8v8v8Minimum1PerTeam = 45, 
    ThreeTeams8v8v8Minimum8PerTeam = 46, 
    FourTeams2v2v2v2Minimum1PerTeam = 47, 
    FourTeams2v2v2v2Minimum2PerTeam = 48, 
    FourTeams3v3v3v3Minimum1PerTeam = 49, 
    FourTeams3v3v3v3Minimum3PerTeam = 50, 
    FourTeams4v4v4v4Minimum1PerTeam = 51, 
    FourTeams4v4v4v4Minimum4PerTeam = 52, 
    FourTeams8v8v8v8Minimum1PerTeam = 53, 
    FourTeams8v8v8v8Minimum8PerTeam = 54, 
}

/// <summary>
/// Only two values, 0 and 1, are defined; any other integer cast to this type has no name.
/// </summary>
public enum XIMThreadId
{
    Audio = 0, 
    Networking = 1, 
}
/// <summary>
/// Owns no native memory. It holds a handle that must not be zero, and every property access makes
/// a native call on it.
/// </summary>
public class XIMTeamConfiguration : IWrappedObject
{
    /// <summary>
    /// Each read makes a fresh native call, so two reads can differ if the native object changes
    /// between them; nothing is cached.
    /// </summary>
    public byte TeamCount
    {
        get {
            return XIMTeamConfigurationPlugin.XIMTeamConfiguration_TeamCount(m_Self);
        }
        set {
            XIMTeamConfigurationPlugin.XIMTeamConfiguration_SetTeamCount(m_Self, value);
        }
    }
    
    /// <summary>
    /// Stored natively as a byte, so a per-team minimum above 255 cannot be expressed.
    /// </summary>
    public byte MinPlayerCountPerTeam
    {
        get {
            return XIMTeamConfigurationPlugin.XIMTeamConfiguration_MinPlayerCountPerTeam(m_Self);
        }
        set {
            XIMTeamConfigurationPlugin.XIMTeamConfiguration_SetMinPlayerCountPerTeam(m_Self, value);
        }
    }
    
    /// <summary>
    /// The getter and setter map directly onto the native MaxPlayerCountPerTeam pair with no range
    /// check against MinPlayerCountPerTeam.
    /// </summary>
    public byte MaxPlayerCountPerTeam
    {
        get {
            return XIMTeamConfigurationPlugin.XIMTeamConfiguration_MaxPlayerCountPerTeam(m_Self);
        }
        set {
            XIMTeamConfigurationPlugin.XIMTeamConfiguration_SetMaxPlayerCountPerTeam(m_Self, value);
        }
    }

    /// <summary>
    /// Goes through SetNativePtr, so a zero handle throws before the object is usable and m_Self is
    /// never zero after construction.
    /// </summary>
    public XIMTeamConfiguration(IntPtr self) 
    {
        SetNativePtr(self);
    }
    
    /// <summary>
    /// Can re-point an existing wrapper at another handle. Zero is rejected here, so the non-zero
    /// rule holds after every successful call; the exception carries no parameter name.
    /// </summary>
    public void SetNativePtr(IntPtr self)
    {
        if (self == IntPtr.Zero) 
        {
            throw new ArgumentNullException();
        }
        m_Self = self;
    }

    /// <summary>
    /// Hands back the stored handle for passing to native calls; the wrapper keeps using it
    /// afterward.
    /// </summary>
    public IntPtr GetNativePtr()
    {
        return m_Self;
    }

    /// <summary>
    /// The native handle that every property forwards as self; it is set only through SetNativePtr.
    /// </summary>
    private IntPtr m_Self;
};
};
