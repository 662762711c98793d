/*
 * P/Invoke bindings into the native XIM library that read properties of a joinable-network object
 * through an opaque handle. Every method passes that handle as self, uses the StdCall convention,
 * and returns the native value without conversion: a fixed-width integer, a one-byte boolean or a
 * raw pointer. No state is kept on the managed side, so the handle must stay valid for as long as
 * the caller uses it.
 */
namespace Xim
{
	using System;
	using System.Runtime.InteropServices;
	
	public class XIMJoinableNetworkInformationPlugin
	{
		/// <summary>
		/// EntryPoint names the native export directly, so renaming a C# method does not break the
		/// binding, but the export name and the StdCall convention must match the library exactly.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_LocalIndex", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMJoinableNetworkInformation_LocalIndex( IntPtr self );
		/// <summary>
		/// The return is a raw IntPtr, so the marshaler neither copies nor frees anything and the
		/// caller decides how to read the memory it points to.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_TeamConfiguration", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMJoinableNetworkInformation_TeamConfiguration( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_CurrentPlayerCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern byte XIMJoinableNetworkInformation_CurrentPlayerCount( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_CustomGameMode", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern ulong XIMJoinableNetworkInformation_CustomGameMode( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_DlcModes", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern ulong XIMJoinableNetworkInformation_DlcModes( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_RequiredRoles", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern byte XIMJoinableNetworkInformation_RequiredRoles( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_Description", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMJoinableNetworkInformation_Description( IntPtr self );
		/// <summary>
		/// U1 marshals the native return as a single byte, where zero is false and anything else is
		/// true.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_RequiresPasscode", 
			CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool XIMJoinableNetworkInformation_RequiresPasscode( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_MapIndex", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMJoinableNetworkInformation_MapIndex( IntPtr self );
		/// <summary>
		/// The method returns a byte and also writes an address into tags, and only that address is
		/// marshaled, so the memory behind it must be read separately.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_Tags", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern byte XIMJoinableNetworkInformation_Tags( IntPtr self, out IntPtr tags );
		[DllImport("XIM", 
			EntryPoint = "XIMJoinableNetworkInformation_EstimatedRoundTripLatencyInMilliseconds", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMJoinableNetworkInformation_EstimatedRoundTripLatencyInMilliseconds( IntPtr self );
	}
}
