/*
 * A BoxView one unit high, for drawing a thin rule.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class Separator : BoxView
	{
		public Separator()
		{
			HeightRequest = 1;
		}
	}
}
