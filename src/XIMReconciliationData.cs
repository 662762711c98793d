/*
 * Wraps a native reconciliation-data handle and exposes its sender count, authority flag, senders
 * and payload bytes. Each access calls the plugin directly and nothing is cached. The handle must
 * be non-zero when it is set, and Dispose only forgets it.
 */
using UnityAOT;
using System;
using System.Runtime.InteropServices;

namespace Xim
{
    public class XIMReconciliationData : IWrappedObject, IDisposable
    {
        public XIMReconciliationData(IntPtr self)
        {
            SetNativePtr(self);
        }

        public void SetNativePtr(IntPtr self)
        {
            // Rejecting a zero handle means every plugin call made before Dispose receives a
            // non-zero pointer.
            if (self == IntPtr.Zero)
            {
                throw new ArgumentNullException();
            }
            m_Self = self;
        }

        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        private IntPtr m_Self;

        ~XIMReconciliationData()
        {
            Dispose();
        }
        public void Dispose()
        {
            // Only the managed handle is cleared; no plugin call is made here.
            if (m_Self != IntPtr.Zero)
            {
                m_Self = IntPtr.Zero;
            }
        }

        public uint SenderCount
        {
            get
            {
                return XIMReconciliationDataPlugin.XIMReconciliationData_SenderCount(m_Self);
            }
        }

        public bool WasAuthority
        {
            get
            {
                return XIMReconciliationDataPlugin.XIMReconciliationData_WasAuthority(m_Self);
            }
        }

        public uint DataSize
        {
            get
            {
                return XIMReconciliationDataPlugin.XIMReconciliationData_DataSize(m_Self);
            }
        }

        /// <summary>
        /// Each call wraps the returned pointer in a new XIMPlayer. senderIndex is passed to the
        /// plugin without any check against SenderCount.
        /// </summary>
        public XIMPlayer GetSender(uint senderIndex)
        {
            return new XIMPlayer(XIMReconciliationDataPlugin.XIMReconciliationData_GetSender(m_Self, senderIndex));
        }

        public Byte[] Data
        {
            get
            {
                // The size is read first, and exactly that many bytes are copied into a fresh
                // array on every get. For example, a DataSize of 16 gives a 16-byte copy, and 0
                // gives an empty array.
                uint size = DataSize;
                IntPtr data = XIMReconciliationDataPlugin.XIMReconciliationData_Data(m_Self);
                Byte[] resultArray = new Byte[size];
                Marshal.Copy(data, resultArray, 0, (int)size);
                return resultArray;
            }
        }
    }
}
