/*
 * Stack layout holding gradient colours and start and end points, by default running horizontally
 * across the middle.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class GradientColorStack : StackLayout
	{
		public Color StartColor { get; set; }

		public Color EndColor { get; set; }

		/// <summary>
		/// The defaults, start (0, 0.5) and end (1, 0.5), give a horizontal line at mid-height.
		/// </summary>
		public double StartX { get; set; } = 0;

		public double StartY { get; set; } = 0.5;

		public double EndX { get; set; } = 1;

		public double EndY { get; set; } = 0.5;
	}
}
