/*
 * Turns a Rotate value into a degree label from 0° to 270°; any other value throws
 * ArgumentException.
 */
using System;

namespace BRIVIRIO.Product
{
	public static class RotateExtension
	{
		public static string ToCellString(this Rotate rotate)
		{
			switch (rotate)
			{
			case Rotate.Deg0:
				return "0°";
			case Rotate.Deg90:
				return "90°";
			case Rotate.Deg180:
				return "180°";
			case Rotate.Deg270:
				return "270°";
			default:
				throw new ArgumentException();
			}
		}
	}
}
