/*
 * Holds a horizontal and vertical dot density and converts millimetres to a Pixel as density times
 * length divided by 25.4, so 96 and 25.4 mm give 96 dots.
 */
namespace BRIVIRIO.Product
{
	public class DPI
	{
		public double Horizontal { get; private set; }

		public double Vertical { get; private set; }

		private readonly double InchPerMiliMeter = 25.4;

		public static DPI Empty
		{
			get
			{
				return new DPI(0.0, 0.0);
			}
		}

		public DPI(double horizontal, double vertical)
		{
			this.Horizontal = horizontal;
			this.Vertical = vertical;
		}

		public Pixel ToDot(double miliMeter)
		{
			return new Pixel(this.Horizontal * miliMeter / this.InchPerMiliMeter, this.Vertical * miliMeter / this.InchPerMiliMeter);
		}
	}
}
