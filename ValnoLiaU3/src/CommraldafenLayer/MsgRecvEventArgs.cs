/*
 * Carries a received byte array to event handlers; Data returns the exact array given to the
 * constructor.
 */
using System;

namespace ValnoLia.U3.CommraldafenLayer
{
	public class MsgRecvEventArgs : EventArgs
	{
		/// <summary>
		/// 记录数据的属性
		/// </summary>
		public byte[] Data
		{
			get{return data;}
		} 

		/// <summary>
		/// The constructor always replaces this one-byte default, so Data may be null if null was
		/// passed.
		/// </summary>
		private byte[] data=new byte[1];

		/// <summary>
		/// 用数据构造MsgRecvEventArgs
		/// </summary>
		public MsgRecvEventArgs(byte[] data)
		{
            this.data = data;
		}
	}
}
