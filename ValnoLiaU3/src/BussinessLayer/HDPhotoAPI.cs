/*
 * Declares P/Invoke bindings to the native libjpeg_xr_x86.dll JPEG XR library. It exposes an
 * encoder and a decoder, each as init, process and release calls that return int, plus two
 * sequential structs passed by reference that carry sizes and unmanaged buffer pointers. The class
 * keeps no state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace ValnoLia.U3.BussinessLayer
{
	internal class HDPhotoAPI
	{
		public struct CodeStream
		{
			public UInt32 Width;
			public UInt32 Height;
			public UInt32 Length;
			public IntPtr CodeBuffer;
		}
		public struct ImageParam
		{
			public UInt32 Width;
			public UInt32 Height;
			public IntPtr ImageBuffer;
		}
	

		[DllImport("libjpeg_xr_x86.dll")]
		public static extern int jxrEncoderInit(uint maxWidth, uint maxHeight, uint quality);

		[DllImport("libjpeg_xr_x86.dll")]
		public static extern int jxrEncoder(ref ImageParam imageParamSrcP, ref CodeStream codeStreamDstP);

		[DllImport("libjpeg_xr_x86.dll")]
		public static extern int jxrEncoderRelease();


		[DllImport("libjpeg_xr_x86.dll")]
		public static extern int jxrDecoderInit(uint maxWidth, uint maxHeight, uint quality);

		[DllImport("libjpeg_xr_x86.dll")]
		public static extern int jxrDecoder(ref CodeStream codeStreamSrcP, IntPtr imageBufferSrcP);

		[DllImport("libjpeg_xr_x86.dll")]
		public static extern int jxrDecoderRelease();
	}
}
