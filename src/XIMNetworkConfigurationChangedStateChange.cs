namespace Xim
{
    using System; // IDisposable
    using System.Runtime.InteropServices; // Marshaling
    using System.Security; // SecuritySafeCritical/SecurityCritical
    using UnityAOT;

    /// <summary>
    /// Typed view over a generic state change; shares the same native pointer instead of copying
    /// it.
    /// </summary>
    public class XIMNetworkConfigurationChangedStateChange : XIMStateChange
    {
        /// <summary>
        /// Constructor - construct from parent class object
        /// </summary>
        public XIMNetworkConfigurationChangedStateChange(XIMStateChange stateChange) : base(stateChange.GetNativePtr())
        {
        }

        /// <summary>
        /// Get the NetworkConfigurationChanged field
        /// </summary>
        public Xim.XIMNetworkConfigurationChanged NetworkConfigurationChanged
        {
            get
            {
                // Read from native code on every access; no value is cached.
                return XIMStateChangePlugin.XIMNetworkConfigurationChangedStateChange_NetworkConfigurationChanged(m_Self);
            }
        }
    }
}
