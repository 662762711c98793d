/*
 * Wraps a native network configuration that is either created fresh or adopted from a pointer,
 * exposing each setting as a property that reads or writes the native object through the plugin.
 * Description, passcode, tags and team configuration are cached in managed fields after the first
 * read or a set, while the other properties always go to the native side. The Description and
 * Passcode setters enforce the length limits declared as constants before anything is written. The
 * wrapper owns the native object and disposes it on Dispose, on finalization, or when SetNativePtr
 * replaces it.
 */
namespace Xim
{
    using System; // IDisposable
    using System.Security; // SecuritySafeCritical/SecurityCritical
    using UnityAOT;

    public class XIMNetworkConfiguration : IWrappedObject, IDisposable
    {
        private IntPtr m_Self;
        /// <summary>
        /// Caches for the native values; null means not yet read, and each setter overwrites its
        /// cache only after the native write.
        /// </summary>
        private string m_Description;
        private string m_Passcode;
        private string[] m_Tags;
        private XIMTeamConfiguration m_TeamConfiguration;

        public XIMAllowedPlayerJoins AllowPlayerJoins
        {
            get
            {
                return XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_AllowedPlayerJoins(m_Self);
            }
            set
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetAllowedPlayerJoins(m_Self, value);
            }
        }

        public ulong CustomGameMode
        {
            get
            {
                return XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_CustomGameMode(m_Self);
            }
            set
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetCustomGameMode(m_Self, value);
            }
        }

        public string Description
        {
            get
            {
                if (m_Description == null)
                {
                    // Once the cache is non-null, later reads return it without asking the plugin
                    // again.
                    m_Description = XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Description(m_Self);
                }

                return m_Description;
            }
            set
            {
                // Checked before the native call, so a rejected value leaves both native and
                // cached state unchanged; for example, 1023 characters pass and 1024 throw, and a
                // null value throws at the Length read.
                if (value.Length > MaxDescriptionLength)
                {
                    throw new ArgumentException("Description too long, max length is MaxDescriptionLength.");
                }

                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetDescription(m_Self, value);

                m_Description = value;
            }
        }

        public ulong DlcModes
        {
            get
            {
                return XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_DlcModes(m_Self);
            }
            set
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetDlcModes(m_Self, value);
            }
        }

        public uint MapIndex
        {
            get
            {
                return XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_MapIndex(m_Self);
            }
            set
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetMapIndex(m_Self, value);
            }
        }

        public string Passcode
        {
            get
            {
                if (m_Passcode == null)
                {
                    m_Passcode = XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Passcode(m_Self);
                }

                return m_Passcode;
            }
            set
            {
                // Same rule with MaxPasscodeLength: 64 characters pass, 65 throw, and nothing is
                // written on rejection.
                if (value.Length > MaxPasscodeLength)
                {
                    throw new ArgumentException("Passcode too long, max length is MaxPasscodeLength.");
                }

                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetPasscode(m_Self, value);

                m_Passcode = value;
            }
        }

        public byte RequiredRoles
        {
            get
            {
                return XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_RequiredRoles(m_Self);
            }
            set
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetRequiredRoles(m_Self, value);
            }
        }

        public bool RequirePlayerRolesAndSkillConfiguration
        {
            get
            {
                return XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_RequirePlayerRolesAndSkillConfiguration(m_Self);
            }
            set
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetRequirePlayerRolesAndSkillConfiguration(m_Self, value);
            }
        }

        public string[] Tags
        {
            get
            {
                if (m_Tags == null)
                {
                    // The native getter returns the count when given no array, then fills an array
                    // of that size.
                    m_Tags = new string[XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Tags(m_Self, null)];
                    XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Tags(m_Self, m_Tags);
                }

                return m_Tags;
            }
            set
            {

                // value must not be null, since its Length is passed; the array is stored as the
                // cache, so later edits to its elements are not sent to the native object.
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_SetTags(m_Self, value, value.Length);

                m_Tags = value;
            }
        }

        public XIMTeamConfiguration TeamConfiguration
        {
            get
            {
                if (m_TeamConfiguration == null)
                {
                    // Built once from the native team configuration pointer and reused on later
                    // reads.
                    m_TeamConfiguration = new XIMTeamConfiguration(XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_TeamConfiguration(m_Self));
                }

                return m_TeamConfiguration;
            }
        }

        public XIMNetworkConfiguration()
        {
            m_Self = XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Create();
            // A failed native creation surfaces as ApplicationException instead of producing a
            // wrapper with a zero handle.
            if (m_Self == IntPtr.Zero)
            {
                throw new System.ApplicationException("Failed to create native xim_network_configuration object.");
            }
        }

        public XIMNetworkConfiguration(IntPtr self)
        {
            SetNativePtr(self);
        }

        public void SetNativePtr(IntPtr self)
        {
            // Zero pointers are rejected so that m_Self stays non-zero while the wrapper is live.
            if (self == IntPtr.Zero)
            {
                throw new ArgumentNullException();
            }

            // If we're replacing our old pointer, dispose of it to prevent it from dangling
            if (m_Self != IntPtr.Zero)
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Dispose(m_Self);
            }

            m_Self = self;
        }

        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        /// <summary>
        /// Upper bounds, in characters, enforced by the Description and Passcode setters; the
        /// getters return whatever the native side holds.
        /// </summary>
        public const int MaxDescriptionLength = 1023;

        public const int MaxPasscodeLength = 64;

        ~XIMNetworkConfiguration()
        {
            DisposeImpl();
        }

        public void Dispose()
        {
            DisposeImpl();
            // Stops the finalizer from repeating DisposeImpl after explicit disposal.
            GC.SuppressFinalize(this);
        }

        private void DisposeImpl()
        {
            if (m_Self != IntPtr.Zero)
            {
                XIMNetworkConfigurationPlugin.XIMNetworkConfiguration_Dispose(m_Self);
                // Cleared so that a second Dispose or the finalizer does not dispose the same
                // native object again.
                m_Self = IntPtr.Zero;
            }
        }
    }
}
