/*
 * Pairs a number with a ResolutionType, parses a type name back into a Resolution, and derives
 * aspect and dots per inch through ResolutionTypeExtension.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;

namespace BRIVIRIO.Product
{
	public class Resolution : ICloneable
	{
		public int Value { get; private set; }

		public ResolutionType Type { get; private set; }

		public Resolution(int value, ResolutionType type)
		{
			this.Value = value;
			this.Type = type;
		}

		public virtual object Clone()
		{
			return new Resolution(this.Value, this.Type);
		}

		public override string ToString()
		{
			return this.Type.ToString();
		}

		public static Resolution Parse(string text)
		{
			// Text matching no enum name exactly and case-sensitively leaves the type at Auto.
			ResolutionType type = ResolutionType.Auto;
			ResolutionType[] values = ((ResolutionType[])Enum.GetValues(typeof(ResolutionType)));
			foreach (ResolutionType resolutionType in values)
			{
				if (resolutionType.ToString() == text)
				{
					type = resolutionType;
				}
			}
			Resolution result = null;
			// Only indices 0 to 28 and 40 to 45 are tried; result starts as null and keeps the
			// last created Resolution whose type matches.
			for (int i = 0; i <= 45; i++)
			{
				if (28 >= i || i >= 40)
				{
					if (Resolution.CreateInMSD62Series(i).Type == type)
					{
						result = Resolution.CreateInMSD62Series(i);
					}
				}
			}
			return result;
		}

		public static Resolution CreateInMSD62Series(int value)
		{
			// Only 0 is accepted, giving Auto; any other value throws ArgumentException.
			switch (value)
			{
			case 0:
				return new Resolution(0, ResolutionType.Auto);
			default:
				throw new ArgumentException();
			}
		}

		public DisplayRatio GetAspect()
		{
			return this.Type.GetAspect();
		}

		/// <summary>
		/// Example: 1920x1080 at size 24 has a 2202.9-pixel diagonal, so about 91.8 dots per inch
		/// both ways; Auto throws InvalidOperationException.
		/// </summary>
		public DPI GetDPI(int visulalSize)
		{
			DisplayRatio displayRatio = this.Type.GetAspect();
			double horizontalInch = displayRatio.GetHorizontalInch((double)visulalSize);
			double verticalInch = displayRatio.GetVerticalInch((double)visulalSize);
			return new DPI((double)this.Type.GetHorizontal() / horizontalInch, (double)this.Type.GetVertical() / verticalInch);
		}
	}
}
