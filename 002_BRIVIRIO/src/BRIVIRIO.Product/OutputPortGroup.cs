/*
 * Keeps its own list of output ports and encodes them as one integer, where each sending port at a
 * non-negative position adds 2 raised to that position. Clone copies every port into a new group,
 * and Create and CreateDefault hand construction to OutputPortGroupFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
	public class OutputPortGroup
	{
		private List<OutputPort> OutputPorts { get; set; }

		public OutputPortGroup(List<OutputPort> outputPorts)
		{
			// A null list throws ArgumentNullException; otherwise the port references are copied
			// into a new list, so later changes to the caller's list do not reach the group.
			if (outputPorts == null)
			{
				throw new ArgumentNullException();
			}
			this.Initialize();
			this.OutputPorts.AddRange(outputPorts);
		}

		public int PortNumber
		{
			get
			{
				return this.GetPortNumber();
			}
		}

		public OutputPortGroup Clone()
		{
			List<OutputPort> outputPorts = new List<OutputPort>();
			// Each port is cloned, so the copy shares no port objects with this group.
			foreach (OutputPort current in this.OutputPorts)
			{
				outputPorts.Add(current.Clone());
			}
			return new OutputPortGroup(outputPorts);
		}

		public static OutputPortGroup Create(int portNumber)
		{
			return OutputPortGroupFactory.CreateInstance(portNumber);
		}

		public static OutputPortGroup CreateDefault()
		{
			return OutputPortGroupFactory.CreateDefaultInstance();
		}

		private void Initialize()
		{
			this.OutputPorts = new List<OutputPort>();
		}

		/// <summary>
		/// Example: sending ports at 0 and 3 plus an unused one at -1 give 1 + 8 = 9. A position of
		/// 31 or more makes Convert.ToInt32 throw OverflowException.
		/// </summary>
		private int GetPortNumber()
		{
			Dictionary<int, OutputPort> portTableInKeyPosition = this.GetPortTableInKeyPosition();
			List<int> portPositionsInDescendingOrder = this.GetPortPositionsInDescendingOrder();
			int portNumber = 0;
			foreach (int current in portPositionsInDescendingOrder)
			{
				if (portTableInKeyPosition.ContainsKey(current) && portTableInKeyPosition[current].IsSendPort)
				{
					portNumber += Convert.ToInt32(Math.Pow(2.0, (double)current));
				}
			}
			return portNumber;
		}

		private List<int> GetPortPositionsInDescendingOrder()
		{
			List<int> result = new List<int>(this.GetPortTableInKeyPosition().Keys);
			result.Sort((int a, int b) => a - b);
			result.Reverse();
			return result;
		}

		private Dictionary<int, OutputPort> GetPortTableInKeyPosition()
		{
			Dictionary<int, OutputPort> dictionary = new Dictionary<int, OutputPort>();
			foreach (OutputPort current in this.OutputPorts)
			{
				if (current.Position >= 0)
				{
					// Two ports with the same position make Dictionary.Add throw
					// ArgumentException.
					dictionary.Add(current.Position, current);
				}
			}
			return dictionary;
		}
	}
}
