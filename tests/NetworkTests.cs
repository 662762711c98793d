/*
 * Covers the network life cycle: moving to a new network, reading and setting player values,
 * kicking and leaving, the exits a move can end in, and the rule that a state change batch must be
 * finished before another starts. Each request shows up as ordered changes in the next Frame. The
 * checks cover both that order and the values the typed change wrappers read.
 */
using System.Linq;
using Xim;
using Xunit;
using static Xim.XIMStateChangeType;

namespace Xim.Tests
{
    public class NetworkTests : XimTest
    {
        [Fact]
        public void MovesToANewNetworkAndReportsItFrameByFrame()
        {
            Start("100", "200");
            XIM.MoveToNewNetwork(4, XIMPlayersToMove.BringOnlyLocalPlayers);
            var changes = Frame();

            // One frame carries the whole move: starting, one join per local user in Start order,
            // succeeded, then reconciling.
            Assert.Equal(new[] { MoveToNetworkStarting, PlayerJoined, PlayerJoined, MoveToNetworkSucceeded, AuthorityReconciling }, Types(changes));
            Assert.Equal(XIMMoveToNetworkType.NewNetwork, new XIMMoveToNetworkStartingStateChange(changes[0]).MoveToNetworkType);
            Assert.Equal(new[] { "100", "200" }, Of<XIMPlayerJoinedStateChange>(changes, PlayerJoined).Select(c => c.Player.XboxUserId));
            Assert.Equal(XIMMoveToNetworkType.NewNetwork, new XIMMoveToNetworkSucceededStateChange(changes[3]).MoveToNetworkType);
            var reconciling = new XIMAuthorityReconcilingStateChange(changes[4]);
            Assert.Equal(XIMAuthorityReconciliationType.PlayersJoining, reconciling.AuthorityReconciliationType);
            Assert.False(reconciling.WasLocal);
            // The authority of a newly created network is local.
            Assert.True(reconciling.IsNowLocal);
            // The first frame drained every change, so the next one is empty.
            Assert.Empty(Frame());
        }

        [Fact]
        public void ReadsThePlayers()
        {
            var players = NewNetwork("100", "200");

            Assert.Equal(new[] { "Player 100", "Player 200" }, players.Select(p => p.Gamertag));
            Assert.Equal(new[] { "100", "200" }, players.Select(p => p.XboxUserId));
            Assert.Equal(0, players[0].TeamIndex);
            Assert.Null(players[0].GetPlayerCustomProperty("rank"));
            // Both players are local, so they share a device.
            Assert.True(players[0].IsOnSameDeviceAsOtherPlayer(players[1]));
            var path = players[0].NetworkPathInformation;
            // The three values are unsigned, so a zero sum means each one is zero.
            Assert.Equal(0u, path.SendQueueSizeInMessages + path.SendQueueSizeInBytes + path.RoundTripLatencyInMilliseconds);
            Assert.NotNull(players[0].Local);

            Assert.Equal(1.0f, players[0].ChatAudioRenderVolume);
            players[0].ChatAudioRenderVolume = 0.5f;
            Assert.Equal(0.5f, players[0].ChatAudioRenderVolume);
            Assert.Equal(XIMPlayerChatIndicator.Silent, players[0].ChatIndicator);
            players[0].ChatMuted = true;
            Assert.True(players[0].ChatMuted);
            // Muting turns the indicator from Silent to Muted.
            Assert.Equal(XIMPlayerChatIndicator.Muted, players[0].ChatIndicator);
        }

        [Fact]
        public void SetsLocalPlayerValues()
        {
            var player = NewNetwork("100", "200")[0];
            player.Local.SetTeamIndex(2);
            player.Local.SetPlayerCustomProperty("rank", "gold");
            var changes = Frame();

            // The changes come in the order the two setters were called.
            Assert.Equal(new[] { PlayerTeamIndexChanged, PlayerCustomPropertiesChanged }, Types(changes));
            Assert.Equal("100", new XIMPlayerTeamIndexChangedStateChange(changes[0]).Player.XboxUserId);
            var properties = new XIMPlayerCustomPropertiesChangedStateChange(changes[1]);
            Assert.Equal("100", properties.Player.XboxUserId);
            Assert.Equal(new[] { "rank" }, properties.PropertyNames);
            Assert.Equal(2, player.TeamIndex);
            Assert.Equal("gold", player.GetPlayerCustomProperty("rank"));
        }

        [Fact]
        public void KicksAPlayerThenLeaves()
        {
            var players = NewNetwork("100", "200");
            XIM.KickPlayer(players[1]);
            var kicked = Of<XIMPlayerLeftStateChange>(Frame(), PlayerLeft).Single();
            Assert.Equal("200", kicked.Player.XboxUserId);
            Assert.Equal(XIMPlayerLeftReason.KickedByPlayer, kicked.Reason);
            Assert.Equal(0, kicked.ErrorDetail);

            XIM.LeaveNetwork();
            var changes = Frame();
            // Leaving reports the local player's departure before the exit.
            Assert.Equal(new[] { PlayerLeft, NetworkExited }, Types(changes));
            var left = new XIMPlayerLeftStateChange(changes[0]);
            Assert.Equal("100", left.Player.XboxUserId);
            Assert.Equal(XIMPlayerLeftReason.NetworkExited, left.Reason);
            var exited = new XIMNetworkExitedStateChange(changes[1]);
            Assert.Equal(XIMNetworkExitReason.CalledLeaveNetwork, exited.Reason);
            Assert.Equal(0, exited.ErrorDetail);
            Assert.Empty(XIM.GetPlayers());
        }

        [Fact]
        public void ASecondStartBeforeFinishReturnsNullAndLeavesTheBatchOpen()
        {
            Start("100");
            XIM.MoveToNewNetwork(4, XIMPlayersToMove.BringOnlyLocalPlayers);
            var batch = XIM.StartProcessingStateChanges();

            // A second start while the batch is open returns null and does not discard the open
            // batch.
            Assert.Null(XIM.StartProcessingStateChanges());
            Assert.Equal(MoveToNetworkStarting, batch[0].Type);
            XIM.FinishProcessingStateChanges();
            // After Finish, the drained changes are gone and none are new.
            Assert.Empty(XIM.StartProcessingStateChanges());
        }

        [Theory]
        [InlineData(XIMNetworkExitReason.NoLocalUsers)]
        [InlineData(XIMNetworkExitReason.NetworkFull)]
        public void AMoveWithNoLocalUsersOrTooManyPlayersExits(XIMNetworkExitReason reason)
        {
            // NoLocalUsers starts with no users. NetworkFull starts with two users against a
            // capacity of 1.
            if (reason == XIMNetworkExitReason.NoLocalUsers) Start(); else Start("100", "200");
            XIM.MoveToNewNetwork(1, XIMPlayersToMove.BringOnlyLocalPlayers);
            var changes = Frame();

            Assert.Equal(new[] { MoveToNetworkStarting, NetworkExited }, Types(changes));
            Assert.Equal(reason, new XIMNetworkExitedStateChange(changes[1]).Reason);
            Assert.Empty(XIM.GetPlayers());
        }

        [Fact]
        public void KickingTheLastLocalPlayerExitsTheNetwork()
        {
            // Kicking the only local player exits the network with the reason KickedByPlayer.
            XIM.KickPlayer(NewNetwork("100")[0]);
            var changes = Frame();

            Assert.Equal(new[] { PlayerLeft, NetworkExited }, Types(changes));
            Assert.Equal(XIMNetworkExitReason.KickedByPlayer, new XIMNetworkExitedStateChange(changes[1]).Reason);
            Assert.Empty(XIM.GetPlayers());
        }
    }
}
