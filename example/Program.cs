/*
 * Drives the XIM wrapper through one session from the command line. It initializes the plugin and
 * the library, names the arguments as the intended local users, and moves them to a new network,
 * polling frames until the move succeeds or ten frames pass. It then prints the players, sets the
 * first player's team and a custom property, sends chat and data when a second player exists, and
 * finally leaves and cleans up. Requests report their results as state changes that RunFrame
 * drains, so each step is followed by a call to it.
 */
using System;
using Xim;

// The README's start: runs a game's calls through the wrapper against the native stand-in.
if (args.Length == 0)
{
    // The arguments become the local user ids, so at least one is needed.
    Console.Error.WriteLine("usage: dotnet run --project example -- <xuid> [<xuid> ...]");
    return 1;
}

// The returned status is ignored here; the lifecycle checks expect 0.
XIMPlugin.InitializePlugin(0);
XIM.Initialize("00000000-0000-0000-0000-00000000e8a1", 0x1234);
Console.WriteLine($"plugin version {XIMPlugin.GetPluginVersion()}, framework {XIMPlugin.GetPluginFrameworkVersion()}");
// Processors that were never set report XIM.AnyProcessorNumber, printed in hex.
Console.WriteLine($"thread processors: audio {XIM.GetThreadProcessor(XIMThreadId.Audio):x}, networking {XIM.GetThreadProcessor(XIMThreadId.Networking):x}");

// The count passed must agree with the array, so it is taken from args itself.
XIM.SetIntendedLocalXboxUserIds((uint)args.Length, args);
XIM.MoveToNewNetwork(XIM.MaxPlayerCount, XIMPlayersToMove.BringOnlyLocalPlayers);
bool moved = false;
// Gives up after ten frames even if MoveToNetworkSucceeded never arrives.
for (int frame = 0; frame < 10 && !moved; frame++)
{
    moved = RunFrame();
}

var players = XIM.GetPlayers();
foreach (var player in players)
{
    Console.WriteLine($"player {player.Gamertag} ({player.XboxUserId}) team {player.TeamIndex}");
}
// The new team and property are read back only after the RunFrame below has drained their changes.
players[0].Local.SetTeamIndex(1);
players[0].Local.SetPlayerCustomProperty("rank", "gold");
RunFrame();
Console.WriteLine($"{players[0].Gamertag}: team {players[0].TeamIndex}, rank {players[0].GetPlayerCustomProperty("rank")}");
// The data send targets players[1], so it runs only when there is a second player.
if (players.Length > 1)
{
    players[0].Local.SendChatText("hello");
    players[0].Local.SendDataToOtherPlayers(new byte[] { 1, 2, 3 }, new[] { players[1] }, XIMSendType.GuaranteedAndSequential);
    RunFrame();
}

// LeaveNetwork reports PlayerLeft and NetworkExited, which this RunFrame prints before Cleanup.
XIM.LeaveNetwork();
RunFrame();
XIM.Cleanup();
return 0;

// Prints each change of one frame; true when the move to a network succeeded in it.
static bool RunFrame()
{
    bool moved = false;
    // Each batch opened here must be closed by FinishProcessingStateChanges. While a batch is
    // open, a second start returns null, and foreach over null would throw.
    foreach (var change in XIM.StartProcessingStateChanges())
    {
        // Change types not listed below print with empty fields.
        string fields = "";
        switch (change.Type)
        {
            case XIMStateChangeType.MoveToNetworkStarting:
                // Each typed wrapper is built from the generic change and is used only in the case
                // matching its Type.
                fields = new XIMMoveToNetworkStartingStateChange(change).MoveToNetworkType.ToString();
                break;
            case XIMStateChangeType.MoveToNetworkSucceeded:
                fields = new XIMMoveToNetworkSucceededStateChange(change).MoveToNetworkType.ToString();
                moved = true;
                break;
            case XIMStateChangeType.PlayerJoined:
                fields = new XIMPlayerJoinedStateChange(change).Player.Gamertag;
                break;
            case XIMStateChangeType.PlayerLeft:
                var left = new XIMPlayerLeftStateChange(change);
                fields = $"{left.Player.Gamertag}, {left.Reason}";
                break;
            case XIMStateChangeType.NetworkExited:
                fields = new XIMNetworkExitedStateChange(change).Reason.ToString();
                break;
            case XIMStateChangeType.AuthorityReconciling:
                var reconciling = new XIMAuthorityReconcilingStateChange(change);
                fields = $"{reconciling.AuthorityReconciliationType}, was local {reconciling.WasLocal}, now local {reconciling.IsNowLocal}";
                break;
            case XIMStateChangeType.PlayerTeamIndexChanged:
                fields = new XIMPlayerTeamIndexChangedStateChange(change).Player.Gamertag;
                break;
            case XIMStateChangeType.ChatTextReceived:
                var chat = new XIMChatTextReceivedStateChange(change);
                fields = $"{chat.Sender.Gamertag} to {chat.Receivers.Length} player(s): {chat.Message}";
                break;
            case XIMStateChangeType.PlayerToPlayerDataReceived:
                var data = new XIMPlayerToPlayerDataReceivedStateChange(change);
                // Only the first receiver's gamertag is printed.
                fields = $"{data.Sender.Gamertag} to {data.Receivers[0].Gamertag}: {BitConverter.ToString(data.Message)}";
                break;
            case XIMStateChangeType.PlayerCustomPropertiesChanged:
                var properties = new XIMPlayerCustomPropertiesChangedStateChange(change);
                fields = $"{properties.Player.Gamertag}: {string.Join(", ", properties.PropertyNames)}";
                break;
        }
        Console.WriteLine($"  {change.Type} {fields}");
    }
    // Closes the batch so that the next frame's StartProcessingStateChanges returns a new array
    // instead of null.
    XIM.FinishProcessingStateChanges();
    return moved;
}
