/*
 * P/Invoke bindings into the native XIM library that read reconciliation data through a handle
 * passed as self. The counts and sizes come back as uint values, the flag as a one-byte boolean,
 * and the sender and data as raw pointers that the caller must read for itself.
 */
namespace Xim
{
	using System;
	using System.Runtime.InteropServices;
	
	public class XIMReconciliationDataPlugin
	{
		[DllImport("XIM", 
			EntryPoint = "XIMReconciliationData_SenderCount", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMReconciliationData_SenderCount( IntPtr self );
		/// <summary>
		/// U1 reads the native result as one byte, where zero maps to false.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMReconciliationData_WasAuthority", 
			CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool XIMReconciliationData_WasAuthority( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMReconciliationData_DataSize", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMReconciliationData_DataSize( IntPtr self );
		/// <summary>
		/// senderIndex is passed to native code unchecked, and the result is a raw pointer with no
		/// managed copy.
		/// </summary>
		[DllImport("XIM", 
			EntryPoint = "XIMReconciliationData_GetSender", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMReconciliationData_GetSender( IntPtr self, uint senderIndex );
		[DllImport("XIM", 
			EntryPoint = "XIMReconciliationData_Data", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr XIMReconciliationData_Data( IntPtr self );
	}
}
