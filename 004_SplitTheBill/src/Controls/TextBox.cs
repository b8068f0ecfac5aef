using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class TextBox : Entry
	{
	}

	/// <summary>
	/// A text box styled for iOS; elsewhere it is a plain text box.
	/// </summary>
	public class TextBoxOnlyiOS : Entry
	{
	}
}
