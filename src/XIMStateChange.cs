/*
 * Wraps a native state-change handle, reading its type through a plugin call on the stored
 * pointer, and clears that pointer on Dispose or finalization.
 */
using System;
using UnityAOT;

namespace Xim
{
    public class XIMStateChange : IWrappedObject, IDisposable
    {

        protected IntPtr m_Self = IntPtr.Zero;

        public XIMStateChangeType Type
        {
            get
            {
                return XIMStateChangePlugin.XIMStateChange_StateChangeType(m_Self);
            }
        }

        public XIMStateChange(IntPtr self)
        {
            this.SetNativePtr(self);
        }

        public void SetNativePtr(IntPtr self)
        {
            // A zero handle is rejected, so a constructed wrapper always starts with a non-zero
            // pointer.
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

        ~XIMStateChange()
        {
            this.Dispose();
        }


        public void Dispose()
        {
            // Dispose only zeroes the stored pointer and makes no native call, so repeated calls
            // do nothing more.
            if(m_Self != IntPtr.Zero)
            {
                m_Self = IntPtr.Zero;
            }
        }
    }

} // Namespace Xim
