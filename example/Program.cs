using System;
using Xim;

// The README's start: runs a game's calls through the wrapper against the native stand-in.
if (args.Length == 0)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <xuid> [<xuid> ...]");
    return 1;
}

XIMPlugin.InitializePlugin(0);
XIM.Initialize("00000000-0000-0000-0000-00000000e8a1", 0x1234);
Console.WriteLine($"plugin version {XIMPlugin.GetPluginVersion()}, framework {XIMPlugin.GetPluginFrameworkVersion()}");
Console.WriteLine($"thread processors: audio {XIM.GetThreadProcessor(XIMThreadId.Audio):x}, networking {XIM.GetThreadProcessor(XIMThreadId.Networking):x}");

XIM.Cleanup();
return 0;
