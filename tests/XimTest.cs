using System;
using System.Linq;
using Xim;

namespace Xim.Tests
{
    /// <summary>
    /// The native stand-in is one per process: each test leaves no batch open and XIM cleaned up.
    /// </summary>
    public abstract class XimTest : IDisposable
    {
        /// <summary>
        /// Starts XIM with these local users, as a game does.
        /// </summary>
        protected static void Start(params string[] localXboxUserIds)
        {
            XIMPlugin.InitializePlugin(0);
            XIM.Initialize("00000000-0000-0000-0000-000000000001", 1);
            XIM.SetIntendedLocalXboxUserIds((uint)localXboxUserIds.Length, localXboxUserIds);
        }

        /// <summary>
        /// Starts XIM with these local users and moves them to a new network; returns its players.
        /// </summary>
        protected static XIMPlayer[] NewNetwork(params string[] localXboxUserIds)
        {
            Start(localXboxUserIds);
            XIM.MoveToNewNetwork(4, XIMPlayersToMove.BringOnlyLocalPlayers);
            Frame();
            return XIM.GetPlayers();
        }

        /// <summary>
        /// Finishes the last frame's batch and starts the next; its changes stay readable until the
        /// next call.
        /// </summary>
        protected static XIMStateChange[] Frame()
        {
            XIM.FinishProcessingStateChanges();
            return XIM.StartProcessingStateChanges();
        }

        protected static XIMStateChangeType[] Types(XIMStateChange[] changes)
        {
            return changes.Select(c => c.Type).ToArray();
        }

        /// <summary>
        /// The typed views of the changes of that type, in order.
        /// </summary>
        protected static T[] Of<T>(XIMStateChange[] changes, XIMStateChangeType type)
        {
            return changes.Where(c => c.Type == type).Select(c => (T)Activator.CreateInstance(typeof(T), c)).ToArray();
        }

        public void Dispose()
        {
            XIM.FinishProcessingStateChanges();
            XIM.Cleanup();
        }
    }
}
