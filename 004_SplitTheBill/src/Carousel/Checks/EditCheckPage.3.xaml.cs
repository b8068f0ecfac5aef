/*
 * Builds in code the template for one product row of a check: a 50-high cell with a destructive
 * delete action and a three-column grid showing the name, an error icon, the total and an arrow.
 * Most bindings resolve against the row's own item, but the delete command is taken from the view
 * model of the element named "CheckPage", and the row item is passed to it as the parameter.
 * Styles are looked up on the page first and then on the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Checks;

namespace SplitTheBill.Carousel.Checks {
    public partial class EditCheckPage : SplitTheBill.Controls.BaseContentPage<EditCheckViewModel> {
        /// <summary>
        /// Each call builds a new cell with its own menu item, grid and bindings, so rows share no
        /// view objects.
        /// </summary>
        private System.Object LoadDataTemplate() {
            var cell = new ExtendedViewCell { Height = 50 };
            cell.SetValue(ExtendedViewCell.SelectedBackgroundColorProperty, Color.Transparent);

            var deleteItem = new MenuItem();
            // An explicit source is needed because the command lives on the page's view model, not
            // on the row item.
            deleteItem.SetBinding(MenuItem.CommandProperty,
                new Binding("BindingContext.ProductsViewModel.DeleteProductCommand", source: this.FindByName<object>("CheckPage")));
            // "." binds the whole row item, so the delete command receives the product being
            // deleted.
            deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
            deleteItem.SetBinding(MenuItem.TextProperty,
                ((IMarkupExtension<BindingBase>)new ResourceBindingExtension { Key = "Delete" }).ProvideValue(null));
            deleteItem.IsDestructive = true;
            cell.ContextActions.Add(deleteItem);

            var grid = new Grid { ColumnSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            // The star column takes the remaining width, while the two auto columns size
            // themselves to the total and the arrow.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var nameLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetColumn(nameLayout, 0);

            var nameLabel = new Label { HorizontalOptions = LayoutOptions.Start };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.Style = FindStyle("PrimaryListViewLabelStyle");
            nameLayout.Children.Add(nameLabel);

            var errorButton = new ImageButton {
                Source = LoadImage("Controls/error/error.png"),
                Margin = new Thickness(0, 0, 2, 0),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 24,
                WidthRequest = 24,
                HorizontalOptions = LayoutOptions.Start
            };
            // The icon is hidden unless the row item's ErrorViewModel reports errors.
            errorButton.SetBinding(VisualElement.IsVisibleProperty, "ErrorViewModel.HasErrors");
            errorButton.SetBinding(ImageButton.CommandProperty, "ErrorViewModel.OpenErrorTooltipCommand");
            nameLayout.Children.Add(errorButton);
            grid.Children.Add(nameLayout);

            var totalLabel = new Label();
            Grid.SetColumn(totalLabel, 1);
            // N2 gives two decimals and group separators, so 1234.5 shows as "1,234.50" under an
            // English culture.
            totalLabel.SetBinding(Label.TextProperty, "Total", stringFormat: "{0:N2}");
            totalLabel.Style = FindStyle("PrimaryListViewLabelStyle");
            grid.Children.Add(totalLabel);

            var arrowImage = new Image {
                Margin = new Thickness(0, 2, 10, 0),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 20,
                WidthRequest = 20,
                Opacity = 0.85
            };
            Grid.SetColumn(arrowImage, 2);
            arrowImage.Source = LoadImage("Navigation/right/right.png");
            grid.Children.Add(arrowImage);

            cell.View = grid;
            return cell;
        }

        private Style FindStyle(string key) {
            // A page style with the same key takes precedence over the application's. If neither
            // has the key, the application indexer throws.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Style)value;
            return (Style)Application.Current.Resources[key];
        }

        private static ImageSource LoadImage(string key) {
            return (ImageSource)((IMarkupExtension)new ImageBindingExtension { Key = key }).ProvideValue(null);
        }
    }
}
