/*
 * Stores an aspect ratio and splits a diagonal size into width and height by scaling each side by
 * size over the ratio's own diagonal.
 */
using System;

namespace BRIVIRIO.Product
{
	public class DisplayRatio
	{
		public double Horizontal { get; private set; }

		public double Vertical { get; private set; }

		public DisplayRatio(int horizontal, int vertical)
		{
			this.Horizontal = (double)horizontal;
			this.Vertical = (double)vertical;
		}

		public double Diagonal
		{
			get
			{
				double horizontal = this.Horizontal;
				double vertical = this.Vertical;
				return Math.Sqrt(Math.Pow(horizontal, 2.0) + Math.Pow(vertical, 2.0));
			}
		}

		/// <summary>
		/// Example: 16:9 with size 55 gives diagonal 18.36, width 47.94 and height 26.96; a 0:0
		/// ratio yields NaN.
		/// </summary>
		public double GetHorizontalInch(double visualSize)
		{
			return visualSize / this.Diagonal * this.Horizontal;
		}

		public double GetVerticalInch(double visualSize)
		{
			return visualSize / this.Diagonal * this.Vertical;
		}
	}
}
