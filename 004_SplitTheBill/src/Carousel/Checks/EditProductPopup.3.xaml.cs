/*
 * Builds the row template for the positions list in this popup, so that each row shows a person's
 * name with an error button, a quantity stepper and a switch for equal sharing. Every control
 * binds by property path to the row's own item, so the popup's code only lays out the controls and
 * holds no row state. The stepper and the switch both depend on IsSharingEqually, which links the
 * two together.
 */
using SplitTheBill.Controls;
using SplitTheBill.Converters;
using SplitTheBill.Infrastructure;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProductPopup : ContentView, IPopup
    {
        public EditProductPopup()
        {
            // Must run before the template is set, because PositionsListView is created by the
            // XAML load and is null until then.
            InitializeComponent();

            // The factory runs for each cell the list creates, so every row gets its own controls
            // and no row shares a control with another.
            PositionsListView.ItemTemplate = new DataTemplate(() =>
            {
                var personNameLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)(Application.Current.Resources["PrimaryListViewLabelStyle"])
                };
                personNameLabel.SetBinding(Label.TextProperty, "PersonName");

                // The image source is built by calling the markup extension directly with no
                // service provider, once per cell.
                var errorButton = new ImageButton
                {
                    Source = (ImageSource)((IMarkupExtension)new ImageBindingExtension { Key = "Controls/error/error.png" }).ProvideValue(null),
                    Margin = new Thickness(0, 0, 2, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 24,
                    WidthRequest = 24,
                    HorizontalOptions = LayoutOptions.Start
                };
                // The button shows only while the row's ErrorViewModel reports errors, and tapping
                // it runs that view model's tooltip command.
                errorButton.SetBinding(VisualElement.IsVisibleProperty, "ErrorViewModel.HasErrors");
                errorButton.SetBinding(ImageButton.CommandProperty, "ErrorViewModel.OpenErrorTooltipCommand");

                var quantityUpDown = new NumericUpDown
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetColumn(quantityUpDown, 1);
                quantityUpDown.SetBinding(NumericUpDown.ValueProperty, "Quantity");
                // The converter inverts the flag, so the stepper is hidden while the person shares
                // equally and Quantity is then not editable.
                quantityUpDown.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSharingEqually", converter: InverseBoolConverter.Instance));

                var sharingSwitch = new Switch
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                // This column is fixed at 65 wide, so the switch stays in line from row to row.
                Grid.SetColumn(sharingSwitch, 2);
                sharingSwitch.SetBinding(Switch.IsToggledProperty, "IsSharingEqually");

                // A cell height of 50 matches the grid's single 50-high row, and the transparent
                // selection colour keeps a tapped row from being highlighted.
                return new ExtendedViewCell
                {
                    SelectedBackgroundColor = Color.Transparent,
                    Height = 50,
                    View = new Grid
                    {
                        ColumnSpacing = 0,
                        Margin = new Thickness(0, 0, 20, 0),
                        RowDefinitions =
                        {
                            new RowDefinition { Height = new GridLength(50) }
                        },
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = new GridLength(65) }
                        },
                        Children =
                        {
                            new StackLayout
                            {
                                // This stack has no column set, so it falls in column 0, which
                                // takes the star width.
                                Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    personNameLabel,
                                    errorButton
                                }
                            },
                            quantityUpDown,
                            sharingSwitch
                        }
                    }
                };
            });
        }
    }
}
