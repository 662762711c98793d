/*
 * Three StdCall P/Invoke bindings into the native XIM library that read queue and latency figures
 * from a network-path handle and return them as unconverted uint values.
 */
namespace Xim
{
	using System;
	using System.Runtime.InteropServices;
	
	public class XIMNetworkPathInformationPlugin
	{
		/// <summary>
		/// The name is bound through EntryPoint, and the uint return must match the native width.
		/// </summary>
		[DllImport( "XIM",
			EntryPoint = "XIMNetworkPathInformation_SendQueueSizeInMessages", 
			CallingConvention = CallingConvention.StdCall )]
		public static extern uint XIMNetworkPathInformation_SendQueueSizeInMessages( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkPathInformation_SendQueueSizeInBytes", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMNetworkPathInformation_SendQueueSizeInBytes( IntPtr self );
		[DllImport("XIM", 
			EntryPoint = "XIMNetworkPathInformation_RoundTripLatencyInMilliseconds", 
			CallingConvention = CallingConvention.StdCall)]
		public static extern uint XIMNetworkPathInformation_RoundTripLatencyInMilliseconds( IntPtr self );
	}
}
