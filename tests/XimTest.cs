using System;
using Xim;

namespace Xim.Tests
{
    /// <summary>
    /// The native stand-in is one per process: each test leaves no batch open and XIM cleaned up.
    /// </summary>
    public abstract class XimTest : IDisposable
    {
        public void Dispose()
        {
            XIM.FinishProcessingStateChanges();
            XIM.Cleanup();
        }
    }
}
