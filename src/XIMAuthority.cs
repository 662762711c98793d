using System;
using System.Runtime.InteropServices;
using UnityAOT;

namespace Xim
{
    /// <summary>
    /// Details of an arbitrated Xbox Interactivity multiplayer session
    /// </summary>
    public class XIMAuthority : IWrappedObject, IDisposable
    {
        /// <summary>
        /// Is this authority acting within this process
        /// </summary>
        public bool IsLocal
        {
            get
            {
                return XIMAuthorityPlugin.XIMAuthority_IsLocal(m_Self);
            }
        }

        /// <summary>
        /// Network path information for a communication path with an authority.
        /// </summary>
        /// <returns>
        /// XIMNetworkPathInformation - the network path information for the game session.
        /// </returns>
        public XIMNetworkPathInformation NetworkPathInformation
        {
            get
            {
                // A zero handle becomes null here, because the XIMNetworkPathInformation
                // constructor throws on zero.
                IntPtr networkPathInformation = XIMAuthorityPlugin.XIMAuthority_NetworkPathInformation(m_Self);
                if (networkPathInformation != IntPtr.Zero)
                {
                    return new XIMNetworkPathInformation(networkPathInformation);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sends data as a message to a set of players.
        /// </summary>
        /// <param name="message">The message to send as a byte array.</param>
        /// <param name="targetPlayers">An array of receiving players.</param> 
        /// <param name="sendType">The method of sending this data.</param>
        public void SendDataToPlayers(byte[] message, XIMPlayer[] targetPlayers, XIMSendType sendType)
        {
            // The message must be non-empty, which also keeps message[0] below in range; an empty
            // message sends nothing and allocates nothing. A null message or a null player array
            // throws NullReferenceException here.
            if (message.Length > 0 && targetPlayers.Length >= 0)
            {
                // Marshal.SizeOf of a byte is 1, so this equals message.Length. A 100-byte message
                // allocates 100 bytes.
                int messageLengthInBytes = Marshal.SizeOf(message[0]) * message.Length;
                // Each player slot is one native pointer. On a 64-bit process, 3 players need 3 *
                // 8 = 24 bytes.
                int targetPlayersLengthInBytes = (IntPtr.Size * targetPlayers.Length);
                IntPtr nativeMessage = Marshal.AllocHGlobal(messageLengthInBytes);
                IntPtr nativeTargetPlayers = IntPtr.Zero;
                // With no target players nothing is allocated. The plugin then gets a count of 0
                // and IntPtr.Zero for the player array.
                if (targetPlayersLengthInBytes > 0)
                {
                    nativeTargetPlayers = Marshal.AllocHGlobal(targetPlayersLengthInBytes);
                }
                // Allocation happens before the try, and both buffers are freed in the finally. A
                // null player in the array throws in the loop, but the buffers are still released.
                try
                {
                    Marshal.Copy(message, 0, nativeMessage, message.Length);
                    int index = 0;
                    foreach (var player in targetPlayers)
                    {
                        Marshal.WriteIntPtr(nativeTargetPlayers, index * IntPtr.Size, player.GetNativePtr());
                        index++;
                    }
                    // Both counts come from array lengths, which are never negative, so the UInt32
                    // casts keep their values.
                    XIMAuthorityPlugin.XIMAuthority_SendDataToPlayers(m_Self, (UInt32)message.Length, nativeMessage, (UInt32)targetPlayers.Length, nativeTargetPlayers, sendType);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeMessage);
                    if (nativeTargetPlayers != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(nativeTargetPlayers);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the authority's reconciliation data that the authority has acknowledged.
        /// </summary>
        /// <param name="authorityReconcilingStateChange">
        ///     XIMAuthorityReconcilingStateChange - the state change  of the authority's reconciling data
        /// </param>
        /// <param name="data">Arbitrary data that is reconciling between the authority and local players</param>
        public void SetAuthorityReconciliationData(XIMAuthorityReconcilingStateChange authorityReconcilingStateChange, byte[] data)
        {
            IntPtr dataNative = IntPtr.Zero;
            // With empty data the plugin is never called, so the state change is not applied
            // either. Null data throws NullReferenceException.
            if (data.Length > 0)
            {
                dataNative = Marshal.AllocHGlobal(Marshal.SizeOf(data[0]) * data.Length);
                try
                {
                    Marshal.Copy(data, 0, dataNative, data.Length);
                    // GetNativePtr is called inside the try. A null state change throws here after
                    // the buffer exists, and the finally still frees it.
                    XIMAuthorityPlugin.XIMAuthority_SetAuthorityReconciliationData(m_Self, authorityReconcilingStateChange.GetNativePtr(), (UInt32)data.Length, dataNative);
                }
                finally
                {
                    Marshal.FreeHGlobal(dataNative);
                }
            }
        }

        /// <summary>
        /// Sets the authority's reconciled data that the authority has acknowledged,
        /// and that the local players' reported state or data does not match.
        /// </summary>
        /// <param name="authorityReconciledLocalStateChange">
        ///     XIMAuthorityReconciledLocalStateChange - the state change of the authority's reconciled data.
        /// </param>
        /// <param name="data">
        ///     Arbitrary data that has been reconciled between the authority and local players.
        /// </param>
        public void SetAuthorityReconciledData(XIMAuthorityReconciledLocalStateChange authorityReconciledLocalStateChange, byte[] data)
        {
            IntPtr dataNative = IntPtr.Zero;
            // As with the reconciling data, empty data skips the plugin call entirely, including
            // the state change.
            if (data.Length > 0)
            {
                dataNative = Marshal.AllocHGlobal(Marshal.SizeOf(data[0]) * data.Length);
                try
                {
                    Marshal.Copy(data, 0, dataNative, data.Length);
                    // A null state change throws here, inside the try, so the buffer allocated
                    // above is still freed.
                    XIMAuthorityPlugin.XIMAuthority_SetAuthorityReconciledData(m_Self, authorityReconciledLocalStateChange.GetNativePtr(), (UInt32)data.Length, dataNative);
                }
                finally
                {
                    Marshal.FreeHGlobal(dataNative);
                }
            }
        }

        #region Other Generated
        /// <summary>
        /// Internal constructor
        /// </summary>
        public XIMAuthority(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Internal Setter
        /// </summary>
        public void SetNativePtr(IntPtr self)
        {
            // A wrapper never holds a zero handle. Callers that may get zero from the plugin must
            // check before constructing.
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
        ~XIMAuthority()
        {
            Dispose();
        }

        /// <summary>
        /// This runs from the finalizer as well. It only clears the managed field, so calling it
        /// twice does nothing more.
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
