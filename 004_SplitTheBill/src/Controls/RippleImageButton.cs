/*
 * An Image that runs Command with CommandParameter when tapped, through a tap recognizer added in
 * the constructor.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// An image that runs its command when tapped.
	/// </summary>
	public class RippleImageButton : Image
	{
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(RippleImageButton));

		public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RippleImageButton));

		public RippleImageButton()
		{
			// Command and CommandParameter are read at tap time, so values bound later still
			// apply; with no Command the tap does nothing.
			GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Command?.Execute(CommandParameter)) });
		}

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}
	}
}
