/*
 * Wraps a native protocol-activation object held as an IntPtr. The object is either adopted from a
 * caller-supplied pointer or created through the plugin. Its three user and invite strings are
 * read from native UTF-16 memory on first access and then cached. Dispose releases the handle
 * through the plugin once, and the finalizer calls it too.
 */
using UnityAOT;
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMProtocolActivationInformation : IWrappedObject, IDisposable
    {
        public XIMProtocolActivationInformation(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Asks the plugin to create a new native object, rather than adopting an existing pointer
        /// as the other constructor does.
        /// </summary>
        public XIMProtocolActivationInformation()
        {
            m_Self = XIMProtocolActivationInformationPlugin.XIMProtocolActivationInformation_Create();
        }

        public void SetNativePtr(IntPtr self)
        {
            m_Self = self;
        }

        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        private IntPtr m_Self;
        /// <summary>
        /// Cached managed copies of the native strings; null means the string has not been read
        /// yet.
        /// </summary>
        private string m_localXboxUserId;
        private string m_targetXboxUserId;
        private string m_inviteContext;

        /// <summary>
        /// Running Dispose from the finalizer means a handle that was never explicitly disposed is
        /// still released when the object is collected.
        /// </summary>
        ~XIMProtocolActivationInformation()
        {
            Dispose();
        }
        public void Dispose()
        {
            if (m_Self != IntPtr.Zero)
            {
                XIMProtocolActivationInformationPlugin.XIMProtocolActivationInformation_Dispose(m_Self);
                // Zeroing the handle makes any later Dispose call, including the finalizer's after
                // an explicit Dispose, skip the native release.
                m_Self = IntPtr.Zero;
            }
        }

        public string LocalXboxUserId
        {
            get {
                // The native string is converted only once. A null native pointer converts to
                // null, so the cache stays empty and the next get asks the plugin again. Strings
                // cached before Dispose remain readable afterwards.
                if (m_localXboxUserId == null) {
                    m_localXboxUserId = Marshal.PtrToStringUni(XIMProtocolActivationInformationPlugin.XIMProtocolActivationInformation_LocalXboxUserId(m_Self));
                }
                return m_localXboxUserId;
            }
        }

        public string TargetXboxUserId
        {
            get {
                if (m_targetXboxUserId == null) {
                    m_targetXboxUserId = Marshal.PtrToStringUni(XIMProtocolActivationInformationPlugin.XIMProtocolActivationInformation_TargetXboxUserId(m_Self));
                }
                return m_targetXboxUserId;
            }
        }

        public string InviteContext
        {
            get {
                if (m_inviteContext == null) {
                    m_inviteContext = Marshal.PtrToStringUni(XIMProtocolActivationInformationPlugin.XIMProtocolActivationInformation_InviteContext(m_Self));
                }
                return m_inviteContext;
            }
        }
    }
}
