using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// A header whose lower edge the platform draws as a curve through the control points, given
	/// as fractions of the width and height.
	/// </summary>
	public class LogoHeaderBlock : StackLayout
	{
		public double ControlPointX1 { get; set; }

		public double ControlPointX2 { get; set; }

		public double ControlPointY { get; set; }
	}
}
