using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// A hint text shown over the page.
	/// </summary>
	public class HintControl : Label
	{
	}
}
