/*
 * Covers game data sends, chat and authority reconciliation. Sends are queued per target player,
 * read through NetworkPathInformation, and delivered as state changes by the next Frame, after
 * which the queues are empty. Under a local authority, reconciliation takes two steps: the
 * reconciliation data yields a reconciled-local change, and answering it with reconciled data
 * yields a reconciled-remote change. A remote authority turns the reconciliation data directly
 * into a reconciled-remote change.
 */
using System.Linq;
using Xim;
using Xunit;
using static Xim.XIMStateChangeType;

namespace Xim.Tests
{
    public class DataAndAuthorityTests : XimTest
    {
        /// <summary>
        /// The three-byte payload that the queue sizes below are derived from.
        /// </summary>
        private static readonly byte[] Message = { 1, 2, 3 };

        [Fact]
        public void SendsGameData()
        {
            Start("100", "200");
            // Joins user 900's network, so players are 100, 200 and the remote host 900.
            XIM.MoveToNetworkUsingJoinableXboxUserId("900");
            Frame();
            var players = XIM.GetPlayers();
            var local = players[0].Local;

            local.SendDataToOtherPlayers(Message, new[] { players[1], players[2] }, XIMSendType.GuaranteedAndSequential);
            local.SendDataToAuthority(Message, XIMSendType.BestEffortAndSequential);
            // players[1] holds the one player send. players[2] holds both the player send and the
            // authority send, which gives 2 messages and 2 × 3 = 6 bytes.
            Assert.Equal(1u, players[1].NetworkPathInformation.SendQueueSizeInMessages);
            Assert.Equal(2u, players[2].NetworkPathInformation.SendQueueSizeInMessages);
            Assert.Equal(6u, players[2].NetworkPathInformation.SendQueueSizeInBytes);
            // Only one change comes back, and its receivers list holds just 200.
            var toPlayer = new XIMPlayerToPlayerDataReceivedStateChange(Frame().Single());
            Assert.Equal("100", toPlayer.Sender.XboxUserId);
            Assert.Equal(new[] { "200" }, toPlayer.Receivers.Select(p => p.XboxUserId));
            Assert.Equal(Message, toPlayer.Message);

            // Kicking the remote host makes the authority local, so the sends below are reported
            // as received changes.
            XIM.KickPlayer(players[2]);
            Frame();
            local.SendDataToAuthority(Message, XIMSendType.GuaranteedAndSequential);
            new XIM().Authority.SendDataToPlayers(Message, new[] { players[0], players[1] }, XIMSendType.GuaranteedAndSequential);
            var changes = Frame();
            // The changes arrive in the order the two sends were made.
            Assert.Equal(new[] { PlayerToAuthorityDataReceived, AuthorityToPlayerDataReceived }, Types(changes));
            var toAuthority = new XIMPlayerToAuthorityDataReceivedStateChange(changes[0]);
            Assert.Equal("100", toAuthority.Sender.XboxUserId);
            Assert.Equal(Message, toAuthority.Message);
            var fromAuthority = new XIMAuthorityToPlayerDataReceivedStateChange(changes[1]);
            Assert.Equal(new[] { "100", "200" }, fromAuthority.Receivers.Select(p => p.XboxUserId));
            Assert.Equal(Message, fromAuthority.Message);
        }

        [Fact]
        public void Chats()
        {
            var players = NewNetwork("100", "200");
            players[0].Local.SendChatText("hello");
            var chat = new XIMChatTextReceivedStateChange(Frame().Single());
            Assert.Equal("100", chat.Sender.XboxUserId);
            Assert.Equal(new[] { "200" }, chat.Receivers.Select(p => p.XboxUserId));
            Assert.Equal("hello", chat.Message);
            Assert.False(chat.WasGeneratedByTextToSpeech);
            Assert.False(chat.WasAlsoSynthesizedToSpeech);

            XIM.SetChatTargets(XIMChatTargets.SameTeamIndexOnly);
            Assert.Equal(new[] { ChatTargetsChanged }, Types(Frame()));
            Assert.Equal(XIMChatTargets.SameTeamIndexOnly, XIM.ChatTargets);
            Assert.False(players[0].Local.ChatSpeechToTextConversionPreferenceEnabled);
            Assert.False(players[0].Local.ChatTextToSpeechConversionPreferenceEnabled);
        }

        [Fact]
        public void ReconcilesUnderALocalAuthority()
        {
            Start("100");
            XIM.MoveToNewNetwork(4, XIMPlayersToMove.BringOnlyLocalPlayers);
            var reconciling = Of<XIMAuthorityReconcilingStateChange>(Frame(), AuthorityReconciling).Single();
            var authority = new XIM().Authority;
            Assert.True(authority.IsLocal);
            // A local authority has no network path, so its path information is null.
            Assert.Null(authority.NetworkPathInformation);

            // The reconciling change is handed back with the data, and the next frame yields a
            // reconciled-local change that collects it.
            authority.SetAuthorityReconciliationData(reconciling, Message);
            var reconciled = new XIMAuthorityReconciledLocalStateChange(Frame().Single());
            Assert.Equal(XIMAuthorityReconciliationType.PlayersJoining, reconciled.AuthorityReconciliationType);
            var data = reconciled.ReconciliationDataCollection.Single();
            Assert.Equal(1u, data.SenderCount);
            Assert.Equal("100", data.GetSender(0).XboxUserId);
            Assert.False(data.WasAuthority);
            // DataSize is the three bytes of Message, sent by user 100 alone.
            Assert.Equal(3u, data.DataSize);
            Assert.Equal(Message, data.Data);

            // Answering the reconciled-local change with one byte yields a reconciled-remote
            // change of size 1.
            authority.SetAuthorityReconciledData(reconciled, new byte[] { 9 });
            var decided = new XIMAuthorityReconciledRemoteStateChange(Frame().Single());
            Assert.Equal(XIMAuthorityReconciliationType.PlayersJoining, decided.AuthorityReconciliationType);
            Assert.Equal(1u, decided.ReconciledDataSize);
            Assert.Equal(new byte[] { 9 }, decided.Message);
        }

        [Fact]
        public void ARemoteAuthorityTakesTheReconciliationDataAsReconciled()
        {
            Start("100");
            XIM.MoveToNetworkUsingJoinableXboxUserId("900");
            var reconciling = Of<XIMAuthorityReconcilingStateChange>(Frame(), AuthorityReconciling).Single();

            // With a remote authority, the data comes straight back as a reconciled-remote change.
            new XIM().Authority.SetAuthorityReconciliationData(reconciling, Message);
            var reconciled = new XIMAuthorityReconciledRemoteStateChange(Frame().Single());
            Assert.Equal(XIMAuthorityReconciliationType.PlayersJoining, reconciled.AuthorityReconciliationType);
            Assert.Equal(Message, reconciled.Message);
        }

        [Fact]
        public void AnEmptyMessageOrEmptyDataSendsNothing()
        {
            Start("100", "200");
            XIM.MoveToNewNetwork(4, XIMPlayersToMove.BringOnlyLocalPlayers);
            var reconciling = Of<XIMAuthorityReconcilingStateChange>(Frame(), AuthorityReconciling).Single();
            var players = XIM.GetPlayers();
            var authority = new XIM().Authority;

            // Every call below passes an empty payload, and none of them queues anything or
            // produces a change.
            players[0].Local.SendDataToOtherPlayers(new byte[0], players, XIMSendType.GuaranteedAndSequential);
            players[0].Local.SendDataToAuthority(new byte[0], XIMSendType.GuaranteedAndSequential);
            authority.SendDataToPlayers(new byte[0], players, XIMSendType.GuaranteedAndSequential);
            authority.SetAuthorityReconciliationData(reconciling, new byte[0]);

            Assert.Equal(0u, players[0].NetworkPathInformation.SendQueueSizeInMessages);
            Assert.Empty(Frame());
        }

        [Fact]
        public void SameTeamChatTargetsLimitTheReceiversAndAMutedSenderReachesNobody()
        {
            var players = NewNetwork("100", "200", "300");
            // Players 100 and 200 keep the default team 0, while 300 moves to team 1.
            players[2].Local.SetTeamIndex(1);
            XIM.SetChatTargets(XIMChatTargets.SameTeamIndexOnly);
            Frame();

            players[0].Local.SendChatText("team");
            var chat = new XIMChatTextReceivedStateChange(Frame().Single());
            // The receivers exclude the sender and 300, which is on another team.
            Assert.Equal(new[] { "200" }, chat.Receivers.Select(p => p.XboxUserId));

            // A muted sender's chat produces no change at all.
            players[0].ChatMuted = true;
            players[0].Local.SendChatText("muted");
            Assert.Empty(Frame());
        }

        [Fact]
        public void TheSixteenthMessageToAPlayerInAFrameRaisesOneAlert()
        {
            var players = NewNetwork("100", "200");
            // Seventeen sends in one frame give a single alert, not one for each send past the
            // limit.
            for (int i = 0; i < 17; i++)
            {
                players[0].Local.SendDataToOtherPlayers(Message, new[] { players[1] }, XIMSendType.BestEffortAndNonsequential);
            }
            var alert = Of<XIMSendQueueAlertTriggeredStateChange>(Frame(), SendQueueAlertTriggered).Single();

            Assert.Equal(XIMSendQueueType.PlayerToPlayer, alert.SendQueueType);
            Assert.Equal("200", alert.TargetPlayer.XboxUserId);
            // The frame emptied the queue.
            Assert.Equal(0u, players[1].NetworkPathInformation.SendQueueSizeInMessages);
        }
    }
}
