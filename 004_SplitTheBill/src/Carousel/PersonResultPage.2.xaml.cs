/*
 * Builds the person result screen in code: a scrolling column of spending and debt totals, then a
 * positions list and a transfers list, all bound to a PersonResultViewModel. InitializeComponent
 * runs once, registering the named elements and then adding rows in display order. The two nested
 * template classes create list cells on demand. The helper methods share the header layout and the
 * application-level resource and text-binding lookups.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel {

	public partial class PersonResultPage : Controls.BaseContentPage<ViewModels.PCL.Events.Calculated.PersonResultViewModel> {

		private PersonResultPage xPersonResultPage;
		private ListView PositionsListView;
		private ListView FromTransfersListView;

		/// <summary>
		/// A position row: the product name over its calculation expression.
		/// </summary>
		private sealed class PositionsTemplate {
			internal object[] parentValues;
			internal PersonResultPage root;

			/// <summary>
			/// The list calls this for each cell it creates. Both labels sit in grid column 0,
			/// stacked in rows 0 and 1.
			/// </summary>
			internal object LoadDataTemplate() {
				var grid = new Grid { Margin = new Thickness(10.0, 5.0, 20.0, 5.0) };
				var name = new Label { Style = root.FindStyle("PrimaryListViewLabelStyle") };
				name.SetBinding(Label.TextProperty, new Binding("ProductName"));
				grid.Children.Add(name, 0, 0);
				var expression = new Label { HorizontalOptions = LayoutOptions.End, Style = root.FindStyle("PrimaryListViewLabelStyle") };
				expression.SetBinding(Label.TextProperty, new Binding("CalculationExpression"));
				grid.Children.Add(expression, 0, 1);
				return new Controls.ExtendedViewCell { Height = 60, View = grid };
			}
		}

		/// <summary>
		/// A transfer row, built by CreateResultCell.
		/// </summary>
		private sealed class TransfersTemplate {
			internal object[] parentValues;
			internal PersonResultPage root;

			internal object LoadDataTemplate() {
				return root.CreateResultCell();
			}
		}

		/// <summary>
		/// Application.Current must exist before this runs, because every FindResource call reads
		/// its resources. BindingContext is set to the design-time view model, so all bindings
		/// start against that data.
		/// </summary>
		private void InitializeComponent() {
			var scrollView = new ScrollView();
			var content = new StackLayout();
			var positionsListView = new ListView();
			var fromTransfersListView = new ListView();

			var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			nameScope.RegisterName("xPersonResultPage", this);
			if (StyleId == null)
				StyleId = "xPersonResultPage";
			nameScope.RegisterName("PositionsListView", positionsListView);
			if (positionsListView.StyleId == null)
				positionsListView.StyleId = "PositionsListView";
			nameScope.RegisterName("FromTransfersListView", fromTransfersListView);
			if (fromTransfersListView.StyleId == null)
				fromTransfersListView.StyleId = "FromTransfersListView";
			xPersonResultPage = this;
			PositionsListView = positionsListView;
			FromTransfersListView = fromTransfersListView;

			SetBinding(HeaderTextProperty, new Binding("Name"));
			BindingContext = Helpers.DesignTimeViewModels.PersonResultViewModel;

			scrollView.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
			content.Padding = new Thickness(20.0, 0.0, 20.0, 5.0);
			content.HorizontalOptions = LayoutOptions.FillAndExpand;
			content.VerticalOptions = LayoutOptions.FillAndExpand;

			{
				var layout = new StackLayout();
				layout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasSpentMoney"));
				var row = new StackLayout {
					Style = (Style)FindResource("RowStackLayout"),
				};
				{
					var view = new Label {
						Style = (Style)FindResource("SecondarySimpleLabel"),
					};
					view.SetBinding(Label.TextProperty, ResourceBinding("TotalSpent"));
					row.Children.Add(view);
				}
				{
					var view = new Label {
						Style = (Style)FindResource("PrimarySimpleLabel"),
						Margin = new Thickness(0.0),
						HorizontalTextAlignment = TextAlignment.End,
						HorizontalOptions = LayoutOptions.EndAndExpand,
					};
					view.SetBinding(Label.TextProperty, new Binding("TotalSpent", stringFormat: "{0:N2}"));
					row.Children.Add(view);
				}
				layout.Children.Add(row);
				layout.Children.Add(new SplitTheBill.Controls.Separator());
				content.Children.Add(layout);
			}
			{
				var layout = new StackLayout {
					Style = (Style)FindResource("RowStackLayout"),
				};
				{
					var view = new Label {
						Style = (Style)FindResource("SecondarySimpleLabel"),
					};
					view.SetBinding(Label.TextProperty, ResourceBinding("AmountOnChecks"));
					layout.Children.Add(view);
				}
				{
					var view = new Label {
						Style = (Style)FindResource("PrimarySimpleLabel"),
						Margin = new Thickness(0.0),
						HorizontalTextAlignment = TextAlignment.End,
						HorizontalOptions = LayoutOptions.EndAndExpand,
					};
					view.SetBinding(Label.TextProperty, new Binding("AmountOnChecks", stringFormat: "{0:N2}"));
					layout.Children.Add(view);
				}
				content.Children.Add(layout);
			}
			content.Children.Add(new SplitTheBill.Controls.Separator());
			{
				var layout = new StackLayout {
					Style = (Style)FindResource("RowStackLayout"),
				};
				{
					var view = new Label {
						Style = (Style)FindResource("SecondarySimpleLabel"),
					};
					view.SetBinding(Label.TextProperty, ResourceBinding("OweHim"));
					view.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOwnToHim"));
					layout.Children.Add(view);
				}
				{
					var view = new Label {
						Style = (Style)FindResource("SecondarySimpleLabel"),
					};
					view.SetBinding(Label.TextProperty, ResourceBinding("TotalDebt"));
					view.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOwnToHim", converter: SplitTheBill.Converters.InverseBoolConverter.Instance));
					layout.Children.Add(view);
				}
				{
					var view = new Label {
						Style = (Style)FindResource("PrimarySimpleLabel"),
						Margin = new Thickness(0.0),
						HorizontalTextAlignment = TextAlignment.End,
						HorizontalOptions = LayoutOptions.EndAndExpand,
					};
					view.SetBinding(Label.TextProperty, new Binding("TotalDebt", stringFormat: "{0:N2}"));
					view.SetBinding(Label.TextColorProperty, new Binding("IsPositiveDebt", converter: SplitTheBill.Converters.MoneyTransfersColorConverter.Instance));
					layout.Children.Add(view);
				}
				content.Children.Add(layout);
			}
			content.Children.Add(new SplitTheBill.Controls.Separator());
			{
				var layout = new StackLayout {
					Style = (Style)FindResource("RowStackLayout"),
				};
				{
					var view = new Label {
						Style = (Style)FindResource("SecondaryHeaderLabel"),
					};
					view.SetBinding(Label.TextProperty, ResourceBinding("Details"));
					layout.Children.Add(view);
				}
				content.Children.Add(layout);
			}

			positionsListView.Margin = new Thickness(-10.0, -10.0, -20.0, 0.0);
			positionsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("Positions"));
			positionsListView.SeparatorVisibility = SeparatorVisibility.Default;
			positionsListView.SeparatorColor = (Color)FindResource("PrimaryHeaderColor");
			positionsListView.BackgroundColor = (Color)FindResource("PrimaryBackgroundColor");
			positionsListView.HasUnevenRows = true;
			{
				var header = CreateHeaderGrid();
				{
					var view = new Label {
						Style = (Style)FindResource("SecondarySimpleLabel"),
						Margin = new Thickness(10.0, 0.0, 0.0, 0.0),
						HorizontalOptions = LayoutOptions.StartAndExpand,
					};
					Grid.SetRow(view, 0);
					Grid.SetColumn(view, 0);
					view.SetBinding(Label.TextProperty, ResourceBinding("Product"));
					header.Children.Add(view);
				}
				{
					var view = new Label {
						Style = (Style)FindResource("SecondarySimpleLabel"),
						Margin = new Thickness(0.0, 0.0, 20.0, 0.0),
						HorizontalOptions = LayoutOptions.EndAndExpand,
					};
					Grid.SetRow(view, 0);
					Grid.SetColumn(view, 3);
					view.SetBinding(Label.TextProperty, ResourceBinding("Total"));
					header.Children.Add(view);
				}
				header.Children.Add(CreateHeaderLine());
				positionsListView.Header = header;
			}
			{
				var template = new DataTemplate();
				((IDataTemplate)template).LoadTemplate = new PositionsTemplate {
					parentValues = new object[] { template, positionsListView, content, scrollView, this },
					root = this,
				}.LoadDataTemplate;
				positionsListView.ItemTemplate = template;
			}
			content.Children.Add(positionsListView);

			{
				var layout = new StackLayout {
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				layout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Transfers.Count", converter: SplitTheBill.Converters.IntToBooleanConverter.Instance));
				{
					var row = new StackLayout {
						Style = (Style)FindResource("RowStackLayout"),
					};
					var view = new Label {
						Style = (Style)FindResource("SecondaryHeaderLabel"),
					};
					view.SetBinding(Label.TextProperty, ResourceBinding("Transfers"));
					row.Children.Add(view);
					layout.Children.Add(row);
				}

				fromTransfersListView.Margin = new Thickness(-10.0, -10.0, -20.0, 0.0);
				fromTransfersListView.SetBinding(ListView.ItemsSourceProperty, new Binding("Transfers"));
				fromTransfersListView.SeparatorVisibility = SeparatorVisibility.Default;
				fromTransfersListView.SeparatorColor = (Color)FindResource("PrimaryHeaderColor");
				fromTransfersListView.BackgroundColor = (Color)FindResource("PrimaryBackgroundColor");
				fromTransfersListView.HasUnevenRows = true;
				{
					var header = CreateHeaderGrid();
					{
						var view = new Label {
							Style = (Style)FindResource("SecondarySimpleLabel"),
							Margin = new Thickness(10.0, 0.0, 0.0, 0.0),
							HorizontalOptions = LayoutOptions.StartAndExpand,
						};
						Grid.SetRow(view, 0);
						Grid.SetColumn(view, 0);
						view.SetBinding(Label.TextProperty, ResourceBinding("From"));
						view.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPositiveDebt"));
						header.Children.Add(view);
					}
					{
						var view = new Label {
							Style = (Style)FindResource("SecondarySimpleLabel"),
							Margin = new Thickness(10.0, 0.0, 0.0, 0.0),
							HorizontalOptions = LayoutOptions.StartAndExpand,
						};
						Grid.SetRow(view, 0);
						Grid.SetColumn(view, 0);
						view.SetBinding(Label.TextProperty, ResourceBinding("Whom"));
						view.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPositiveDebt", converter: SplitTheBill.Converters.InverseBoolConverter.Instance));
						header.Children.Add(view);
					}
					{
						var view = new Label {
							Style = (Style)FindResource("SecondarySimpleLabel"),
							Margin = new Thickness(0.0, 0.0, 20.0, 0.0),
							HorizontalOptions = LayoutOptions.EndAndExpand,
						};
						Grid.SetRow(view, 0);
						Grid.SetColumn(view, 3);
						view.SetBinding(Label.TextProperty, ResourceBinding("Total"));
						header.Children.Add(view);
					}
					header.Children.Add(CreateHeaderLine());
					fromTransfersListView.Header = header;
				}
				{
					var template = new DataTemplate();
					((IDataTemplate)template).LoadTemplate = new TransfersTemplate {
						parentValues = new object[] { template, fromTransfersListView, layout, content, scrollView, this },
						root = this,
					}.LoadDataTemplate;
					fromTransfersListView.ItemTemplate = template;
				}
				layout.Children.Add(fromTransfersListView);
				content.Children.Add(layout);
			}

			{
				var bottomSpace = new OnPlatform<View>();
				var androidSpace = new StackLayout {
					HeightRequest = 200.0,
					BackgroundColor = (Color)FindResource("PrimaryBackgroundColor"),
				};
				bottomSpace.Platforms.Add(new On {
					Platform = new List<string>(1) { "Android" },
					Value = androidSpace,
				});
				var iosSpace = new StackLayout {
					IsVisible = false,
				};
				bottomSpace.Platforms.Add(new On {
					Platform = new List<string>(1) { "iOS" },
					Value = iosSpace,
				});
				content.Children.Add(bottomSpace);
			}

			scrollView.Content = content;
			Content = scrollView;
		}

		/// <summary>
		/// Header rows are an auto-height row for labels, a zero-height row and a 0.5-unit row for
		/// the line. Column 0 takes the free width, and labels are placed in columns 0 and 3.
		/// </summary>
		Grid CreateHeaderGrid() {
			var header = new Grid {
				Margin = new Thickness(0.0, 0.0, 0.0, 0.0),
				ColumnSpacing = 0.0,
			};
			header.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			header.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
			header.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5) });
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			return header;
		}

		BoxView CreateHeaderLine() {
			var view = new BoxView {
				Margin = new Thickness(5.0, 0.0, 0.0, 0.0),
				BackgroundColor = (Color)FindResource("PrimaryHeaderColor"),
			};
			Grid.SetRow(view, 2);
			Grid.SetColumn(view, 0);
			// Spanning all four columns lets the line run under both header labels.
			Grid.SetColumnSpan(view, 4);
			return view;
		}

		static object FindResource(string key) {
			// Callers cast the result, so the entry must exist with the expected type.
			return Application.Current.Resources[key];
		}

		static BindingBase ResourceBinding(string key) {
			// The binding comes from the extension's ProvideValue, called with no service
			// provider.
			return ((IMarkupExtension<BindingBase>)new SplitTheBill.Controls.ResourceBindingExtension {
				Key = key,
			}).ProvideValue(null);
		}
	}
}
