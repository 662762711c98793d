/*
 * Checks plugin start-up and how thread processor choices behave. A choice made before Initialize
 * is dropped, and a choice made afterwards holds only for its own thread. After Cleanup and a new
 * Initialize, XIM.AnyProcessorNumber is reported again.
 */
using Xim;
using Xunit;

namespace Xim.Tests
{
    public class LifecycleTests : XimTest
    {
        [Fact]
        public void StartsKeepsThreadProcessorsPerThreadAndForgetsThemOnCleanup()
        {
            Assert.Equal(0, XIMPlugin.InitializePlugin(0));
            Assert.True(XIMPlugin.AmFullyInitialized());

            XIM.SetThreadProcessor(XIMThreadId.Audio, 2);
            XIM.Initialize("00000000-0000-0000-0000-000000000001", 1);
            Assert.Equal(XIM.AnyProcessorNumber, XIM.GetThreadProcessor(XIMThreadId.Audio));

            XIM.SetThreadProcessor(XIMThreadId.Audio, 2);
            Assert.Equal(2u, XIM.GetThreadProcessor(XIMThreadId.Audio));
            Assert.Equal(XIM.AnyProcessorNumber, XIM.GetThreadProcessor(XIMThreadId.Networking));

            XIM.Cleanup();
            XIM.Initialize("00000000-0000-0000-0000-000000000001", 1);
            Assert.Equal(XIM.AnyProcessorNumber, XIM.GetThreadProcessor(XIMThreadId.Audio));
        }
    }
}
