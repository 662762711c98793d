/*
 * Holds a native query-filter object and exposes its filter settings as properties whose getters
 * and setters forward straight to the plugin. The parameterless constructor creates the native
 * object, and the other constructor adopts an existing pointer. In both cases this wrapper
 * disposes the native object on Dispose, on finalization, or when SetNativePtr swaps in a new
 * pointer. Tag filters and the team configuration filter are cached in managed fields after their
 * first read.
 */
namespace Xim
{
    using System; // IDisposable
    using System.Security; // SecuritySafeCritical/SecurityCritical
    using UnityAOT;

    public class XIMJoinableNetworkQueryFilters : IWrappedObject, IDisposable
    {
        private IntPtr m_Self;

        /// <summary>
        /// Managed copies filled lazily by the getters; the tag array is also replaced by the
        /// setter.
        /// </summary>
        private string[] m_TagFilters;
        private XIMTeamConfiguration m_TeamConfigurationFilter;

        public ulong CustomGameModeFilter
        {
            get
            {
                return XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_CustomGameModeFilter(m_Self);
            }
            set
            {
                XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_SetCustomGameModeFilter(m_Self, value);
            }
        }

        public uint MapIndexFilter
        {
            get
            {
                return XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_MapIndexFilter(m_Self);
            }
            set
            {
                XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_SetMapIndexFilter(m_Self, value);
            }
        }

        public bool PasscodeFreeFilter
        {
            get
            {
                return XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_PasscodeFreeFilter(m_Self);
            }
            set
            {
                XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_SetPasscodeFreeFilter(m_Self, value);
            }
        }

        /// <summary>
        /// Reads return the cached array; the first read before any set asks the native getter for
        /// the count and then fills an array of that size.
        /// </summary>
        public string[] TagFilters
        {
            get
            {
                if (m_TagFilters == null)
                {
                    m_TagFilters = new string[XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_TagFilters(m_Self, null)];
                    XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_TagFilters(m_Self, m_TagFilters);
                }

                return m_TagFilters;
            }
            set
            {

                // value must not be null, because its Length is read for the native call; the
                // array itself then becomes the cache, so later changes to its elements are not
                // sent to the native object.
                XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_SetTagFilters(m_Self, value, value.Length);

                m_TagFilters = value;
            }
        }

        public XIMTeamConfiguration TeamConfigurationFilter
        {
            get
            {
                if (m_TeamConfigurationFilter == null)
                {
                    // get internal pointer, create a configuration using that pointer as its handle, and assign it to internal values
                    m_TeamConfigurationFilter = new XIMTeamConfiguration(XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_TeamConfigurationFilter(m_Self));
                }

                return m_TeamConfigurationFilter;
            }
        }

        public XIMJoinableNetworkQueryFilters()
        {
            m_Self = XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_Create();
            // A zero handle means native creation failed, so construction stops with an exception
            // rather than leaving a wrapper with no native object.
            if (m_Self == IntPtr.Zero)
            {
                throw new System.ApplicationException("Failed to create native xim_joinable_network_query_filters object.");
            }
        }

        /// <summary>
        /// The adopted pointer becomes owned by this wrapper and is disposed natively when the
        /// wrapper is disposed or finalized.
        /// </summary>
        public XIMJoinableNetworkQueryFilters(IntPtr self)
        {
            SetNativePtr(self);
        }

        public void SetNativePtr(IntPtr self)
        {
            // A zero pointer is rejected with ArgumentNullException, which keeps m_Self non-zero
            // while the wrapper is live.
            if (self == IntPtr.Zero)
            {
                throw new ArgumentNullException();
            }

            // If we're replacing our old pointer, dispose of it to prevent it from dangling
            if (m_Self != IntPtr.Zero)
            {
                XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_Dispose(m_Self);
            }

            m_Self = self;
        }

        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        ~XIMJoinableNetworkQueryFilters()
        {
            DisposeImpl();
        }

        public void Dispose()
        {
            DisposeImpl();
            // Prevents the finalizer from running DisposeImpl a second time after explicit
            // disposal.
            GC.SuppressFinalize(this);
        }

        private void DisposeImpl()
        {
            if (m_Self != IntPtr.Zero)
            {
                XIMJoinableNetworkQueryFiltersPlugin.XIMJoinableNetworkQueryFilters_Dispose(m_Self);
                // Zeroing the handle makes repeated DisposeImpl calls do nothing instead of
                // disposing the same native object twice.
                m_Self = IntPtr.Zero;
            }
        }
    }
}
