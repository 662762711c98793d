/*
 * Wraps a native joinable-network record behind a pointer and exposes its values as read-only
 * properties, most of which call the plugin getter on every read. Only the team configuration and
 * the tag list are held in managed fields. The team configuration is built once in the
 * constructor, and the tags are copied into managed strings on the first successful read. Disposal
 * only clears the pointer and never frees the native object, so its lifetime stays with whatever
 * produced it.
 */
namespace Xim
{
    using System; // IDisposable
    using System.Runtime.InteropServices; // Marshaling
    using System.Security; // SecuritySafeCritical/SecurityCritical
    using UnityAOT;

    public class XIMJoinableNetworkInformation : IWrappedObject, IDisposable
    {
        /// <summary>
        /// Native handle passed to every plugin call; the constructor sets it to a non-zero value
        /// and DisposeImpl clears it.
        /// </summary>
        private IntPtr m_Self;

        /// <summary>
        /// Built once in the constructor from the native team configuration pointer, so every later
        /// read returns the same wrapper.
        /// </summary>
        private readonly XIMTeamConfiguration m_TeamConfiguration;
        private string[] m_Tags;

        public uint LocalIndex
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_LocalIndex(m_Self);
            }
        }

        public XIMTeamConfiguration TeamConfiguration
        {
            get
            {
                return m_TeamConfiguration;
            }
        }

        public byte CurrentPlayerCount
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_CurrentPlayerCount(m_Self);
            }
        }

        public ulong CustomGameMode
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_CustomGameMode(m_Self);
            }
        }

        public ulong DlcModes
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_DlcModes(m_Self);
            }
        }

        public byte RequiredRoles
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_RequiredRoles(m_Self);
            }
        }

        public string Description
        {
            get
            {
                // Read fresh each time from a UTF-16 native string; a zero pointer from the plugin
                // yields null.
                return Marshal.PtrToStringUni(XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_Description(m_Self));
            }
        }

        public bool RequiresPasscode
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_RequiresPasscode(m_Self);
            }
        }

        public uint MapIndex
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_MapIndex(m_Self);
            }
        }

        public string[] Tags
        {
            get
            {
                // Copied once: a successful read caches the array, while a zero array pointer
                // returns null without caching, so the next read asks the plugin again.
                if (m_Tags == null)
                {
                    IntPtr tagsPtr = IntPtr.Zero;
                    // The plugin returns the count and hands back, through tagsPtr, an array of
                    // string pointers; because the count is a byte, the list holds at most 255
                    // tags.
                    byte tagCount = XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_Tags(m_Self, out tagsPtr);
                    if (tagsPtr == IntPtr.Zero)
                    {
                        return null;
                    }

                    m_Tags = new string[tagCount];
                    for (int i = 0; i < tagCount; ++i)
                    {
                        // Each slot is pointer-sized, so in a 64-bit process tag 2 is read at
                        // offset 2 * 8 = 16 bytes.
                        IntPtr curStrPtr = Marshal.ReadIntPtr(tagsPtr, i * IntPtr.Size);
                        if (curStrPtr == IntPtr.Zero)
                        {
                            m_Tags[i] = null;
                        }
                        else
                        {
                            m_Tags[i] = Marshal.PtrToStringUni(curStrPtr);
                        }
                    }
                }

                return m_Tags;
            }
        }

        public uint EstimatedRoundTripLatencyInMilliseconds
        {
            get
            {
                return XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_EstimatedRoundTripLatencyInMilliseconds(m_Self);
            }
        }

        public XIMJoinableNetworkInformation(IntPtr self)
        {
            SetNativePtr(self);
            // Must follow SetNativePtr, because the team configuration is fetched through m_Self.
            m_TeamConfiguration = new XIMTeamConfiguration(XIMJoinableNetworkInformationPlugin.XIMJoinableNetworkInformation_TeamConfiguration(m_Self));
        }

        public void SetNativePtr(IntPtr self)
        {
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

        ~XIMJoinableNetworkInformation()
        {
            DisposeImpl();
        }

        public void Dispose()
        {
            DisposeImpl();
            GC.SuppressFinalize(this);
        }

        private void DisposeImpl()
        {
            // No current way to delete, we just detach our pointer from whatever object is managing it
            if (m_Self != IntPtr.Zero)
            {
                m_Self = IntPtr.Zero;
            }
        }
    }
}
