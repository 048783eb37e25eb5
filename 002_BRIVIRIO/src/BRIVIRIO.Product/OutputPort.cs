/*
 * Describes one output port by type, bit position and whether it sends; position -1 marks an
 * unused port, which OutputPortGroup leaves out.
 */
using System;

namespace BRIVIRIO.Product
{
	public class OutputPort
	{
		public OutputPortType Type { get; private set; }

		public int Position { get; private set; }

		public bool IsSendPort { get; private set; }

		public OutputPort(OutputPortType type, int bitPosition, bool isSendPort)
		{
			this.Type = type;
			this.Position = bitPosition;
			this.IsSendPort = isSendPort;
		}

		public OutputPort Clone()
		{
			return new OutputPort(this.Type, this.Position, this.IsSendPort)
			{
				IsSendPort = this.IsSendPort
			};
		}

		/// <summary>
		/// Position -1 and not sending, so PortNumber never counts this port.
		/// </summary>
		public static OutputPort CreateUnUseTypeInstance(OutputPortType type)
		{
			return new OutputPort(type, -1, false)
			{
				IsSendPort = false
			};
		}
	}
}
