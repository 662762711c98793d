/*
 * Covers the ways into a network other than creating one: joining a user's network by id, by
 * invitation link, by reservation and by matchmaking. It also covers invites, joinable-user
 * requests and what later moves do to remote players. JoinHost joins user 900's network, whose
 * host becomes a remote player and holds the authority. NewNetworkAllowing creates a network with
 * the given allowed joins and drains the configuration change, so later frames hold only the
 * changes being checked.
 */
using System.Linq;
using Xim;
using Xunit;
using static Xim.XIMStateChangeType;

namespace Xim.Tests
{
    public class RouteTests : XimTest
    {
        /// <summary>
        /// The query string carries the context ctf, local user 100 and target 900, which
        /// ExtractProtocolActivationInformation reads back.
        /// </summary>
        private const string Invitation = "game://invite?inviteContext=ctf&localXboxUserId=100&targetXboxUserId=900";

        private static XIMStateChange[] JoinHost()
        {
            Start("100");
            XIM.MoveToNetworkUsingJoinableXboxUserId("900");
            return Frame();
        }

        private static void NewNetworkAllowing(XIMAllowedPlayerJoins allowed)
        {
            NewNetwork("100");
            var config = XIM.NetworkConfiguration;
            config.AllowPlayerJoins = allowed;
            XIM.NetworkConfiguration = config;
            Frame();
        }

        [Fact]
        public void JoinsAUsersNetworkWhoseHostAndAuthorityAreRemote()
        {
            var changes = JoinHost();

            Assert.Equal(new[] { MoveToNetworkStarting, PlayerJoined, PlayerJoined, MoveToNetworkSucceeded, AuthorityReconciling }, Types(changes));
            Assert.Equal(XIMMoveToNetworkType.UsingJoinableXboxUserId, new XIMMoveToNetworkSucceededStateChange(changes[3]).MoveToNetworkType);
            // The authority stays with the host of the joined network, so it is not local.
            Assert.False(new XIMAuthorityReconcilingStateChange(changes[4]).IsNowLocal);
            var players = XIM.GetPlayers();
            var host = players[1];
            Assert.Equal("900", host.XboxUserId);
            // Remote players have no Local part.
            Assert.Null(host.Local);
            Assert.False(host.IsOnSameDeviceAsOtherPlayer(players[0]));
            Assert.Equal(40u, host.NetworkPathInformation.RoundTripLatencyInMilliseconds);
            var authority = new XIM().Authority;
            Assert.False(authority.IsLocal);
            // The remote authority reports the same 40 ms round trip as the host.
            Assert.Equal(40u, authority.NetworkPathInformation.RoundTripLatencyInMilliseconds);
        }

        [Fact]
        public void AcceptsAnInvitation()
        {
            Start("100");
            var information = new XIMProtocolActivationInformation();
            Assert.True(XIM.ExtractProtocolActivationInformation(Invitation, ref information));
            Assert.Equal("100", information.LocalXboxUserId);
            Assert.Equal("900", information.TargetXboxUserId);
            Assert.Equal("ctf", information.InviteContext);
            var incomplete = new XIMProtocolActivationInformation();
            // A link without a target and a context is rejected.
            Assert.False(XIM.ExtractProtocolActivationInformation("game://invite?localXboxUserId=100", ref incomplete));

            XIM.MoveToNetworkUsingProtocolActivatedEventArgs(Invitation);
            var succeeded = Of<XIMMoveToNetworkSucceededStateChange>(Frame(), MoveToNetworkSucceeded).Single();
            Assert.Equal(XIMMoveToNetworkType.UsingProtocolActivatedEventArgs, succeeded.MoveToNetworkType);
            // The local user comes first, followed by the target of the link.
            Assert.Equal(new[] { "100", "900" }, XIM.GetPlayers().Select(p => p.XboxUserId));
        }

        [Fact]
        public void JoinsByOutOfBandReservation()
        {
            Start("100");
            XIM.MoveToNetworkUsingOutOfBandReservation("reservation-1");

            var succeeded = Of<XIMMoveToNetworkSucceededStateChange>(Frame(), MoveToNetworkSucceeded).Single();
            Assert.Equal(XIMMoveToNetworkType.UsingOutOfBandReservation, succeeded.MoveToNetworkType);
            // Unlike a join by user id, a reservation join leaves the authority local.
            Assert.True(new XIM().Authority.IsLocal);
        }

        [Fact]
        public void MovesByMatchmaking()
        {
            Start("100");
            var matchmaking = new XIMMatchmakingConfiguration();
            matchmaking.CustomGameMode = 7;
            matchmaking.DlcModes = 3;
            matchmaking.RequiredRoles = 2;
            matchmaking.TeamConfiguration.TeamCount = 2;
            matchmaking.TeamConfiguration.MinPlayerCountPerTeam = 1;
            matchmaking.TeamConfiguration.MaxPlayerCountPerTeam = 2;
            XIM.MoveToNetworkUsingMatchmaking(matchmaking, XIMPlayersToMove.BringOnlyLocalPlayers);
            var changes = Frame();

            // Matchmaking inserts a progress update between starting and the join.
            Assert.Equal(new[] { MoveToNetworkStarting, MatchmakingProgressUpdated, PlayerJoined, MoveToNetworkSucceeded, AuthorityReconciling }, Types(changes));
            var starting = new XIMMoveToNetworkStartingStateChange(changes[0]);
            Assert.Equal(XIMMoveToNetworkType.UsingMatchmaking, starting.MoveToNetworkType);
            Assert.Equal(3ul, starting.MatchmakingConfiguration.DlcModes);
            Assert.Equal(2, starting.MatchmakingConfiguration.TeamConfiguration.TeamCount);
            var progress = new XIMMatchmakingProgressUpdatedStateChange(changes[1]);
            Assert.Equal(XIMMatchmakingStatus.Searching, progress.MatchmakingStatus);
            Assert.Equal(0u, progress.EstimatedMatchWaitTimeInMilliseconds);
            Assert.Equal(2, new XIMMoveToNetworkSucceededStateChange(changes[3]).MatchmakingConfiguration.RequiredRoles);
            var config = XIM.NetworkConfiguration;
            // The matched network's configuration takes over the matchmaking values.
            Assert.Equal(new ulong[] { 7, 3, 2 }, new[] { config.CustomGameMode, config.DlcModes, config.RequiredRoles });
            Assert.Equal(new byte[] { 2, 1, 2 }, new[] { config.TeamConfiguration.TeamCount, config.TeamConfiguration.MinPlayerCountPerTeam, config.TeamConfiguration.MaxPlayerCountPerTeam });
        }

        [Fact]
        public void InvitesUsersWhoJoinAsRemotePlayers()
        {
            NewNetworkAllowing(XIMAllowedPlayerJoins.Invited);
            var local = XIM.GetPlayers()[0].Local;
            local.ShowInviteUi("ctf");
            var shown = Of<XIMShowInviteUiCompletedStateChange>(Frame(), ShowInviteUiCompleted).Single();
            Assert.Equal(XIMShowInviteUiCompletedReason.Succeeded, shown.Reason);
            Assert.Equal(0, shown.ErrorDetail);

            // An invited user joins in the next frame as a remote player, followed by
            // reconciliation.
            local.InviteUsers(new[] { "900" }, "ctf");
            var changes = Frame();
            Assert.Equal(new[] { PlayerJoined, AuthorityReconciling }, Types(changes));
            Assert.Equal("900", new XIMPlayerJoinedStateChange(changes[0]).Player.XboxUserId);
            Assert.Null(XIM.GetPlayers()[1].Local);
        }

        [Fact]
        public void RequestsJoinableUsers()
        {
            JoinHost();
            XIM.RequestJoinableXboxUserIds(XIMSocialGroup.People);
            XIM.RequestJoinableXboxUserIds(XIMSocialGroup.Favorites);
            // Completions arrive in request order. Favorites has no joinable users and reads null.
            var completed = Of<XIMRequestJoinableXboxUserIdsCompletedStateChange>(Frame(), RequestJoinableXboxUserIdsCompleted);

            Assert.Equal(XIMSocialGroup.People, completed[0].SocialGroup);
            Assert.Equal(new[] { "900" }, completed[0].JoinableXboxUserIds);
            Assert.Equal(XIMSocialGroup.Favorites, completed[1].SocialGroup);
            Assert.Null(completed[1].JoinableXboxUserIds);
        }

        [Fact]
        public void AJoinNamingALocalUserIsNotJoinable()
        {
            Start("100");
            // Naming a local user as the join target makes the network not joinable.
            XIM.MoveToNetworkUsingJoinableXboxUserId("100");
            var changes = Frame();

            Assert.Equal(new[] { MoveToNetworkStarting, NetworkExited }, Types(changes));
            Assert.Equal(XIMNetworkExitReason.NetworkNotJoinable, new XIMNetworkExitedStateChange(changes[1]).Reason);
        }

        [Theory]
        [InlineData(XIMPlayersToMove.BringExistingSocialPlayers, new[] { "100", "900" })]
        [InlineData(XIMPlayersToMove.BringOnlyLocalPlayers, new[] { "100" })]
        public void OnlyBringExistingSocialPlayersKeepsTheRemotePlayers(XIMPlayersToMove playersToMove, string[] players)
        {
            JoinHost();
            XIM.MoveToNewNetwork(4, playersToMove);
            var left = Of<XIMPlayerLeftStateChange>(Frame(), PlayerLeft);

            Assert.Equal(players, XIM.GetPlayers().Select(p => p.XboxUserId));
            // The joined network had 100 and 900. BringOnlyLocalPlayers keeps one player, so 2 − 1
            // = 1 player leaves, while the other mode keeps both and none leave.
            Assert.Equal(2 - players.Length, left.Length);
            Assert.All(left, l => Assert.Equal(XIMPlayerLeftReason.NotMoving, l.Reason));
        }

        [Fact]
        public void InviteesDoNotJoinWhileTheNetworkDoesNotAllowInvited()
        {
            NewNetworkAllowing(XIMAllowedPlayerJoins.Local | XIMAllowedPlayerJoins.Queried);
            // The network allows Local and Queried joins but not Invited, so the invite has no
            // effect.
            XIM.GetPlayers()[0].Local.InviteUsers(new[] { "900" }, null);

            Assert.Empty(Frame());
            Assert.Single(XIM.GetPlayers());
        }

        [Fact]
        public void KickingTheRemoteHostMakesTheAuthorityLocal()
        {
            JoinHost();
            XIM.KickPlayer(XIM.GetPlayers()[1]);
            var changes = Frame();

            // Kicking the remote host moves the authority to the local device, reported as
            // AuthorityMoving.
            Assert.Equal(new[] { PlayerLeft, AuthorityReconciling }, Types(changes));
            var reconciling = new XIMAuthorityReconcilingStateChange(changes[1]);
            Assert.Equal(XIMAuthorityReconciliationType.AuthorityMoving, reconciling.AuthorityReconciliationType);
            Assert.False(reconciling.WasLocal);
            Assert.True(reconciling.IsNowLocal);
            Assert.True(new XIM().Authority.IsLocal);
        }
    }
}
