/*
 * Keeps a numeric value and an editable text box in step, with plus and minus commands that step
 * the value by one. Changes to Value are formatted into the text box, and typed text is parsed
 * back into Value, using the current culture. Each direction compares against the other side with
 * a small tolerance first, so setting the text from Value does not echo back as a new value. The
 * width of the text box grows with its text up to a fixed cap. The commands go through the text
 * box's current text, not Value, so an unparsable entry blocks stepping.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using SplitTheBill.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NumericUpDown : Grid
    {
        /// <summary>
        /// Minus is floored at this value, so stepping down never goes below zero.
        /// </summary>
        private const double MinimumValue = 0;
        private const double MaximumValue = Double.MaxValue;

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            propertyName: "Value",
            returnType: typeof(double),
            declaringType: typeof(NumericUpDown),
            defaultValue: 10.0,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnValuePropertyChanged);

        /// <summary>
        /// The default command is created once and shared by every control, so the control itself
        /// must be the command parameter; a null parameter makes CanExecute false.
        /// </summary>
        public static readonly BindableProperty MinusCommandProperty = BindableProperty.Create(
            propertyName: nameof(MinusCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(NumericUpDown),
            defaultValue: new Command<NumericUpDown>(OnMinusTapped, control => control != null),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PlusCommandProperty = BindableProperty.Create(
            propertyName: nameof(PlusCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(NumericUpDown),
            defaultValue: new Command<NumericUpDown>(OnPlusTapped, control => control != null),
            defaultBindingMode: BindingMode.OneWay);

        private static void OnMinusTapped(NumericUpDown control)
        {
            control.OnMinusTapped(control, EventArgs.Empty);
        }

        private static void OnPlusTapped(NumericUpDown control)
        {
            control.OnPlusTapped(control, EventArgs.Empty);
        }

        public ICommand MinusCommand
        {
            set => this.SetValue(MinusCommandProperty, value);
            get => (ICommand)this.GetValue(MinusCommandProperty);
        }

        public ICommand PlusCommand
        {
            set => this.SetValue(PlusCommandProperty, value);
            get => (ICommand)this.GetValue(PlusCommandProperty);
        }

        private static void OnValuePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var numericUpDown = (NumericUpDown)bindable;
            var newDouble = numericUpDown.Value;

            var textBoxText = numericUpDown.xTextBox.Text;
            if (!string.IsNullOrEmpty(textBoxText))
            {
                var currentValue = numericUpDown.GetCurrentValue(textBoxText);
                // When the text already parses to the new value, it is left alone, so partial
                // input such as "1." is not reformatted while the user types.
                if (currentValue.HasValue && Math.Abs(currentValue.Value - newDouble) < 1e-7)
                {
                    return;
                }
            }

            var newText = DoubleValueConverter.Instance.ToText(newDouble);
            numericUpDown.xTextBox.Text = newText;

            InvalidateTextBox(numericUpDown);
        }

        private static void InvalidateTextBox(NumericUpDown numericUpDown)
        {
            // Text of length 4, such as "12.5", gives 4 * 8.5 + 10 = 44; a null text counts as
            // "0", giving 18.5.
            double width = (numericUpDown.xTextBox.Text ?? "0").Length * 8.5 + 10;
            width = Math.Min(width, 75);

            numericUpDown.xTextBox.WidthRequest = width;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var newText = e.NewTextValue;

            // More than one comma or dot in total, such as "1,000.5", is rejected by restoring the
            // previous text, so only one decimal separator is accepted.
            var numberOfCommas = newText.Count(c => c == ',');
            var numberOfDots = newText.Count(c => c == '.');
            if (numberOfCommas + numberOfDots > 1)
            {
                xTextBox.Text = e.OldTextValue;
                return;
            }

            var currentValue = GetCurrentValue(newText);

            InvalidateTextBox(this);

            // Setting Text from OnValuePropertyChanged lands here with an equal value, which stops
            // the two handlers from feeding each other.
            if (currentValue != null && Math.Abs(currentValue.Value - Value) < 1e-7)
            {
                return;
            }

            // Text that cannot be parsed, such as an empty box, leaves Value unchanged.
            if (currentValue != null)
            {
                Value = currentValue.Value;
            }
        }

        public NumericUpDown()
        {
            InitializeComponent();
            // The default 10.0 never passes through OnValuePropertyChanged, so the text box is
            // filled here.
            var localizedValue = DoubleValueConverter.Instance.ToText(Value);
            xTextBox.Text = localizedValue;
        }
        
        public double Value
        {
            set => this.SetValue(ValueProperty, value);
            get => (double)this.GetValue(ValueProperty);
        }

        private void OnPlusTapped(object sender, EventArgs e)
        {
            if (xTextBox.Text == null)
            {
                xTextBox.Text = "0";
            }

            // A null result means the text did not parse, and the tap is ignored.
            var currentValue = GetCurrentValue(xTextBox.Text);
            if (currentValue == null)
            {
                return;
            }

            // Stepping uses the parsed text, so an edit that has not yet reached Value is still
            // the base; the sum is capped at Double.MaxValue.
            var newValue = Math.Min(MaximumValue, currentValue.Value + 1);
            SetValue(ValueProperty, newValue);
        }

        private double? GetCurrentValue(string text)
        {
            return DoubleValueConverter.Instance.TryParse(text, CultureInfo.CurrentCulture);
        }

        private void OnMinusTapped(object sender, EventArgs e)
        {
            var currentValue = GetCurrentValue(xTextBox.Text);
            if (currentValue == null)
            {
                return;
            }

            // For example, 0.4 minus one gives -0.6, which the floor turns into 0.
            var newValue = Math.Max(MinimumValue, currentValue.Value - 1);
            SetValue(ValueProperty, newValue);
        }
    }
}
