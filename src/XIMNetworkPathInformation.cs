using System;
using UnityAOT;

namespace Xim
{
    /// <summary>
    /// Wrapper class of Xbox Interactivity Networking Path Information definition.
    /// </summary>
    public class XIMNetworkPathInformation : IWrappedObject, IDisposable
    {
        /// <summary>
        /// Current queue size in messages of all data being transferred over the network path.
        /// </summary>
        /// <returns>UInt32 The current queue size for the network path.</returns>
        public UInt32 SendQueueSizeInMessages
        {
            get
            {
                return XIMNetworkPathInformationPlugin.XIMNetworkPathInformation_SendQueueSizeInMessages(m_Self);
            }
        }

        /// <summary>
        /// Current queue size in bytes of all data being transferred over the network path.
        /// </summary>
        /// <returns>UInt32 The current queue size for the network path.</returns>
        public UInt32 SendQueueSizeInBytes
        {
            get
            {
                return XIMNetworkPathInformationPlugin.XIMNetworkPathInformation_SendQueueSizeInBytes(m_Self);
            }
        }

        /// <summary>
        /// Round trip calculated latency of the network path.
        /// </summary>
        public UInt32 RoundTripLatencyInMilliseconds
        {
            get
            {
                return XIMNetworkPathInformationPlugin.XIMNetworkPathInformation_RoundTripLatencyInMilliseconds(m_Self);
            }
        }

        #region Other Generated
        /// <summary>
        /// Internal constructor
        /// </summary>
        public XIMNetworkPathInformation(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Internal Setter
        /// </summary>
        public void SetNativePtr(IntPtr self)
        {
            // A zero handle throws ArgumentNullException, so callers holding a possibly zero
            // pointer must test it first.
            if (self == IntPtr.Zero)
            {
                throw new ArgumentNullException();
            }
            m_Self = self;
        }

        /// <summary>
        /// Internal Getter
        /// </summary>
        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        private IntPtr m_Self;
        ~XIMNetworkPathInformation()
        {
            Dispose();
        }

        /// <summary>
        /// This also runs from the finalizer. It only clears the managed field, so repeated calls
        /// have no further effect.
        /// </summary>
        public void Dispose()
        {
            // Always destroy the ptrs as any wrapper will be a different instance
            if (m_Self != IntPtr.Zero)
            {
                m_Self = IntPtr.Zero;
            }
        }
        #endregion Other Generated
    }
}
