/*
 * Mirror switch whose zero default is On, plus a conversion to localized On or Off text; other
 * values throw ArgumentException.
 */
using BRIVIRIO.Product.Properties;
using System;

namespace BRIVIRIO.Product
{
	public enum Mirror
	{
		On,
		Off
	}

	public static class MirrorExtensiton
	{
		public static string ToCellString(this Mirror mirror)
		{
			switch (mirror)
			{
			case Mirror.Off:
				return Resources.Off;
			case Mirror.On:
				return Resources.On;
			default:
				throw new ArgumentException();
			}
		}
	}
}
