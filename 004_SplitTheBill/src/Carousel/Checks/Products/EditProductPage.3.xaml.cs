/*
 * Builds in code the row template for a list of people on the product edit page, with each row
 * showing a name, an error button, a quantity stepper and a sharing switch. Every binding resolves
 * against the row's own binding context. Turning the switch on sets IsSharingEqually, which hides
 * the stepper through the inverse converter. Label styling comes from FindStyle, which checks page
 * resources before application resources.
 */
using SplitTheBill.Controls;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks.Products
{
    public partial class EditProductPage
    {
        private object LoadPositionTemplate()
        {
            var cell = new ExtendedViewCell
            {
                Height = 60d
            };
            cell.SetValue(ExtendedViewCell.SelectedBackgroundColorProperty, Color.Transparent);

            var grid = new Grid
            {
                ColumnSpacing = 0d,
                Margin = new Thickness(0d, 0d, 20d, 0d)
            };
            // There are three columns: the name takes the leftover width, the stepper takes its
            // natural width and the switch gets a fixed 65 units. The single row matches the
            // cell's 60-unit height.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60d) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65d) });

            var nameLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn(nameLayout, 0);

            var nameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start
            };
            nameLabel.SetBinding(Label.TextProperty, "PersonName");
            // FindStyle returns null when no resource has this key, which leaves the label with no
            // style.
            nameLabel.Style = FindStyle("PrimaryListViewLabelStyle");
            nameLayout.Children.Add(nameLabel);

            var errorImage = new ImageBindingExtension
            {
                Key = "Controls/error/error.png"
            };
            var errorButton = new ImageButton
            {
                Source = (ImageSource)((IMarkupExtension)errorImage).ProvideValue(null),
                Margin = new Thickness(0d, 0d, 2d, 0d),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 24d,
                WidthRequest = 24d,
                HorizontalOptions = LayoutOptions.Start
            };
            // The button shows only while the row's ErrorViewModel reports errors, and tapping it
            // runs that view model's tooltip command.
            errorButton.SetBinding(VisualElement.IsVisibleProperty, "ErrorViewModel.HasErrors");
            errorButton.SetBinding(ImageButton.CommandProperty, "ErrorViewModel.OpenErrorTooltipCommand");
            nameLayout.Children.Add(errorButton);
            grid.Children.Add(nameLayout);

            var quantityUpDown = new NumericUpDown();
            Grid.SetColumn(quantityUpDown, 1);
            quantityUpDown.SetBinding(NumericUpDown.ValueProperty, "Quantity");
            // The stepper is shown only when IsSharingEqually is false. For example, a row with
            // the switch on hides the stepper and keeps just the switch.
            quantityUpDown.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSharingEqually", converter: InverseBoolConverter.Instance));
            quantityUpDown.VerticalOptions = LayoutOptions.CenterAndExpand;
            quantityUpDown.HorizontalOptions = LayoutOptions.EndAndExpand;
            grid.Children.Add(quantityUpDown);

            var sharingSwitch = new Switch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(sharingSwitch, 2);
            sharingSwitch.SetBinding(Switch.IsToggledProperty, "IsSharingEqually");
            grid.Children.Add(sharingSwitch);

            cell.View = grid;
            return cell;
        }

        private Style FindStyle(string key)
        {
            // A page resource wins over an application one. If the page holds something under this
            // key that is not a Style, this returns null without checking the application
            // resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }
    }
}
