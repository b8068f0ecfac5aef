/*
 * Code-behind for a XAML content view that adds a bindable Command and CommandParameter. A page
 * can bind an ICommand and its argument onto the control.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddButton : ContentView
    {
        /// <summary>
        /// Registered without a default value, so Command reads null until it is bound or set.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AddButton));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(AddButton));

        public AddButton()
        {
            // Builds the child elements from the XAML markup, which is compiled ahead of time
            // because of the XamlCompilation attribute.
            this.InitializeComponent();
        }

        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
    }
}
