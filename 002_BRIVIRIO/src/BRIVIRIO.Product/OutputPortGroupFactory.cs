/*
 * Builds OutputPortGroup instances from an integer port number after checking its bits against the
 * allowed positions 0 to 21, excluding 1, 11, 12 and 15; a failed check throws ArgumentException.
 */
using BRIVIRIO.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
	public static class OutputPortGroupFactory
	{
		public static OutputPortGroup CreateDefaultInstance()
		{
			return new OutputPortGroup(OutputPortGroupFactory.GetOutputPorts(0));
		}

		public static OutputPortGroup CreateInstance(int portNumber)
		{
			return new OutputPortGroup(OutputPortGroupFactory.GetOutputPorts(portNumber));
		}

		private static List<OutputPort> GetOutputPorts(int portNumber)
		{
			List<OutputPort> infos = new List<OutputPort>();
			int[] portNumberBits = OutputPortGroupFactory.GetPortNumberBits(portNumber);
			if (!OutputPortGroupFactory.IsCanConvertToOutputPort(portNumber))
			{
				throw new ArgumentException();
			}
			for (int i = 0; i < portNumberBits.Length - 1; i++)
			{
				OutputPort info = null;
				switch (portNumberBits[i])
				{
				case 0:
				{
					info = null;
					break;
				}
				case 1:
				{
					info = null;
					break;
				}
				}
				infos.Add(info);
			}
			return infos;
		}

		private static bool IsCanConvertToOutputPort(int portNumber)
		{
			int[] portNumberBits = OutputPortGroupFactory.GetPortNumberBits(portNumber);
			List<int> usedPosition = OutputPortGroupFactory.GetUsedPositons();
			// The bit array needs at least 22 entries, since the highest allowed position is 21;
			// shorter arrays are rejected.
			if (portNumberBits.Length - 1 < usedPosition.Max())
			{
				return false;
			}
			// The loop stops before the last entry, so that entry is never checked. Example: a 1
			// at index 11 is rejected.
			for (int i = 0; i < portNumberBits.Length - 1; i++)
			{
				if (portNumberBits[i] == 1 && !usedPosition.Contains(i))
				{
					return false;
				}
			}
			return true;
		}

		private static int[] GetPortNumberBits(int portNumber)
		{
			// Reverses the sequence ToBitArray returns; index i is then compared with allowed
			// position i.
			return ((IEnumerable<int>)portNumber.ToBitArray()).Reverse().ToArray();
		}

		private static List<int> GetUsedPositons()
		{
			return Enumerable.ToList<int>(Enumerable.Where<int>(Enumerable.Range(0, 22), (int s) =>
			{
				return s != 1 && s != 11 && s != 12 && s != 15;
			}));
		}
	}
}
