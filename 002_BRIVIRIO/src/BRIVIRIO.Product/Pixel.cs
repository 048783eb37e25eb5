namespace BRIVIRIO.Product
{
	/// <summary>
	/// Values are doubles, so converted dot counts keep their fractions unrounded.
	/// </summary>
	public class Pixel
	{
		public double Horizontal { get; private set; }

		public double Vertical { get; private set; }

		public static Pixel Empty
		{
			get
			{
				return new Pixel(0.0, 0.0);
			}
		}

		public Pixel(double horizontal, double vertical)
		{
			this.Horizontal = horizontal;
			this.Vertical = vertical;
		}
	}
}
