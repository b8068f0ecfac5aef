/*
 * Builds the list cell for one result row in code: a description label above a sum label in a
 * one-column, two-row grid, wrapped in an ExtendedViewCell. The labels bind to Description, Sum
 * and IsPositiveSum on the row's item, and a converter picks the sum's color. Styles come from the
 * page's resources first, then the application's.
 */
using SplitTheBill.Controls;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Events.Calculated;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PersonResultPage : BaseContentPage<PersonResultViewModel>
	{
		/// <summary>
		/// Each call returns a new cell whose bindings resolve against the item the list sets as
		/// its binding context.
		/// </summary>
		private Cell CreateResultCell()
		{
			var descriptionLabel = new Label
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.Start,
				FontSize = 17,
				Margin = new Thickness(10, 5, 0, 0),
				Style = FindStyle("PrimaryListViewLabelStyle")
			};
			Grid.SetColumn(descriptionLabel, 0);
			Grid.SetRow(descriptionLabel, 0);
			descriptionLabel.SetBinding(Label.TextProperty, "Description");

			var sumLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(5, -5, 0, 5),
				FontSize = 18,
				Style = FindStyle("PrimaryListViewLabelStyle")
			};
			Grid.SetColumn(sumLabel, 0);
			Grid.SetRow(sumLabel, 1);
			// N2 adds group separators and two decimals, so 1234.5 shows as "1,234.50" under an
			// en-US culture.
			sumLabel.SetBinding(Label.TextProperty, "Sum", stringFormat: "{0:N2}");
			sumLabel.SetBinding(Label.TextColorProperty, "IsPositiveSum", converter: MoneyTransfersColorConverter.Instance);

			var grid = new Grid
			{
				ColumnSpacing = 0,
				Margin = new Thickness(0, 0, 20, 0),
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(30) },
					new RowDefinition { Height = new GridLength(30) }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star }
				}
			};
			grid.Children.Add(descriptionLabel);
			grid.Children.Add(sumLabel);

			var cell = new ExtendedViewCell
			{
				Height = 60,
				View = grid
			};
			cell.SetValue(ExtendedViewCell.SelectedBackgroundColorProperty, Color.Transparent);
			return cell;
		}

		private Style FindStyle(string key)
		{
			object value;
			// A key in the page's resources wins over the application's. A null result leaves the
			// label with no style, and a non-Style value throws on the cast.
			if (Resources != null && Resources.TryGetValue(key, out value))
				return (Style)value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return (Style)value;
			return null;
		}
	}
}
