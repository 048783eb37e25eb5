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
			int[] portNumber2 = OutputPortGroupFactory.GwtPortNumberBits(portNumber);
			if (!OutputPortGroupFactory.IsCanConvertToOutputort(portNumber))
			{
				throw new ArgumentException();
			}
			for (int i = 0; i < portNumber2.Length - 1; i++)
			{
				OutputPort info = null;
				switch (portNumber2[i])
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

		private static bool IsCanConvertToOutputort(int portNumber)
		{
			int[] portNumber2 = OutputPortGroupFactory.GwtPortNumberBits(portNumber);
			List<int> usedPosition = OutputPortGroupFactory.GetUsedPositons();
			if (portNumber2.Length - 1 < usedPosition.Max())
			{
				return false;
			}
			for (int i = 0; i < portNumber2.Length - 1; i++)
			{
				if (portNumber2[i] == 1 && !usedPosition.Contains(i))
				{
					return false;
				}
			}
			return true;
		}

		private static int[] GwtPortNumberBits(int portNumber)
		{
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
