using System;
using System.Runtime.Serialization;

namespace ValnoLia.U3.CommraldafenLayer
{
	public class DeviceException : Exception, ISerializable
	{
		private string device;
		
		public DeviceException() : base(){}
		public DeviceException(string message) : base(message){}
		public DeviceException(string message, Exception innerException) : base(message, innerException) { } 
		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		private DeviceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
            device = info.GetString("Device");
		}
		public DeviceException(string message, string device) : this(message)
		{
			this.device = device;
		}
		public DeviceException(string message, string device, Exception innerException) : this(message, innerException)
		{
			this.device = device;
		}

		public string Device
		{
			get { return device; }
		}

		/// <summary>
		/// The prefix is added only when a device was given, even an empty one. For example, device
		/// "R1" and message "Timeout" give "Device: R1", then "Timeout" on the next line.
		/// </summary>
		public override string Message
		{
			get
			{
				string result = base.Message;
				if (device != null) 
				{
					result = "Device: "+device + Environment.NewLine + result;
				}
				return result;
			}
		}
		
		/// <summary>
		/// The key "Device" must match the one the serialization constructor reads, or a
		/// deserialized exception loses its device name.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Device", device);
			base.GetObjectData(info, context);
		}
	}

	public class ADPCMException : Exception, ISerializable
	{
		private string fileName;
		
		public ADPCMException() : base(){}
		public ADPCMException(string message) : base(message){}
		public ADPCMException(string message, Exception innerException) : base(message, innerException) { } 
		/// <summary>
		/// Initializes a new instance of the <see cref="ADPCMException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		private ADPCMException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
            fileName = info.GetString("FileName");
		}
		public ADPCMException(string message, string fileName) : this(message)
		{
			this.fileName = fileName;
		}
		public ADPCMException(string message, string fileName, Exception innerException) : this(message, innerException)
		{
			this.fileName = fileName;
		}

		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>
		/// The prefix is added only when a file name was given, even an empty one.
		/// </summary>
		public override string Message
		{
			get
			{
				string result = base.Message;
				if (fileName != null) 
				{
					result = "The file("+fileName+") error! " + Environment.NewLine + result;
				}
				return result;
			}
		}
		
		/// <summary>
		/// The key "FileName" must match the one the serialization constructor reads, or the file
		/// name is lost after deserialization.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("FileName", fileName);
			base.GetObjectData(info, context);
		}
	}
}
