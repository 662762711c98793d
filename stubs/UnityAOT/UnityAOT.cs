// Stand-in for the engine's assembly, which can't be had here: only the interface that every
// wrapper implements, and the two namespaces that the wrapper names and uses nothing from.
using System;

namespace UnityAOT
{
    /// <summary>
    /// A managed object that wraps a native pointer.
    /// </summary>
    public interface IWrappedObject
    {
        IntPtr GetNativePtr();
        void SetNativePtr(IntPtr self);
    }
}

// A namespace lives in an assembly only through a type, so each holds an empty one.
namespace XboxOneCommon
{
    internal static class Namespace
    {
    }
}

namespace Microsoft.Xbox
{
    internal static class Namespace
    {
    }
}
