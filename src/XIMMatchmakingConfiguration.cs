using System;
using UnityAOT;

namespace Xim
{
    /// <summary>
    /// Wrapper class of an Xbox Interactivity matchmaking configuration.
    /// </summary>
    public class XIMMatchmakingConfiguration : IWrappedObject, IDisposable
    {
        /// <summary>
        /// Create an Xbox Interactivity matchmaking configuration instance.
        /// </summary>
        public XIMMatchmakingConfiguration()
        {
            // The parameterless constructor creates its own native configuration and releases it on
            // disposal. The IntPtr constructor adopts one that is passed in and leaves it to its owner.
            m_Self = XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_Create();
            m_Owned = true;
        }

        /// <summary>
        /// Sets the custom game mode used during matchmaking.
        /// </summary>
        public UInt32 CustomGameMode
        {
            // The custom game mode can be set but not read back.
            set
            {
                XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_SetCustomGameMode(m_Self, value);
            }
        }

        /// <summary>
        /// A bitmask of DLCs/title updates that must be present on all matched players.
        /// </summary>
        public UInt64 DlcModes
        {
            get
            {
                return XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_DlcModes(m_Self);
            }
            set
            {
                XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_SetDlcModes(m_Self, value);
            }
        }

        /// <summary>
        /// A bitmask of roles that every player in the match must to hold.
        /// </summary>
        public byte RequiredRoles
        {
            get
            {
                return XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_RequiredRoles(m_Self);
            }
            set
            {
                XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_SetRequiredRoles(m_Self, value);
            }
        }

        private XIMTeamConfiguration m_TeamConfiguration;

        /// <summary>
        /// Returns the team configuration of the game session.
        /// </summary>
        /// <returns>
        /// XIMTeamConfiguration The team configuration of the game session.
        /// </returns>
        public XIMTeamConfiguration TeamConfiguration
        {
            get
            {
                // The wrapper is built once on first access and reused after that. Later calls
                // never ask the plugin again, even if its team configuration would differ.
                if (m_TeamConfiguration == null)
                {
                    m_TeamConfiguration = new XIMTeamConfiguration(XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_TeamConfiguration(m_Self));
                }
                return m_TeamConfiguration;
            }
        }


        #region Other Generated
        /// <summary>
        /// Internal constructor
        /// </summary>
        public XIMMatchmakingConfiguration(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Internal Setter
        /// </summary>
        public void SetNativePtr(IntPtr self)
        {
            // Unlike the other wrappers, a zero handle is accepted here. Replacing a non-zero
            // handle first disposes the native object it referred to. When called from the
            // constructor m_Self is still zero, so nothing is disposed.
            if (m_Self != IntPtr.Zero)
            {
                XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_Dispose(m_Self);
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
        private bool m_Owned;
        ~XIMMatchmakingConfiguration()
        {
            Dispose();
        }

        /// <summary>
        /// Releases the native configuration that the parameterless constructor created, then clears
        /// the handle. An adopted handle is only cleared.
        /// </summary>
        public void Dispose()
        {
            // Always destroy the ptrs as any wrapper will be a different instance
            if (m_Self != IntPtr.Zero)
            {
                if (m_Owned)
                {
                    XIMMatchmakingConfigurationPlugin.XIMMatchmakingConfiguration_Dispose(m_Self);
                }
                m_Self = IntPtr.Zero;
            }
        }
        #endregion Other Generated
    }
}
