using System;
using SplitTheBill.Controls;
using SplitTheBill.Controls.Behaviors;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace SplitTheBill.Carousel.Checks.Products
{
    public partial class EditProductPage : BaseContentPage<IEditProductViewModel>
    {
        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private EditProductPage xEditProductPage;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private ListView PositionsListView;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            var scrollView = new ScrollView();
            var mainArea = new StackLayout();
            var positionsListView = new ListView();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("xEditProductPage", this);
            if (StyleId == null)
                StyleId = "xEditProductPage";
            nameScope.RegisterName("PositionsListView", positionsListView);
            if (positionsListView.StyleId == null)
                positionsListView.StyleId = "PositionsListView";
            xEditProductPage = this;
            PositionsListView = positionsListView;

            SetBinding(IsBusyProperty, new Binding("IsInitializeCompleted", converter: InverseBoolConverter.Instance));
            SetBinding(HeaderTextProperty, ProvideResourceBinding("ProductInfo", HeaderTextProperty, this));
            SetBinding(SettingsCommandProperty, new Binding("SettingsCommand"));
            SetBinding(BackCommandProperty, new Binding("ProductViewModel.CloseCommand"));
            SetBinding(SaveCommandProperty, new Binding("ProductViewModel.SaveCommand"));
            SetBinding(IsCreatingItemProperty, new Binding("ProductViewModel.IsCreating"));

            scrollView.Margin = new Thickness(0, -14, 0, 0);
            mainArea.Padding = new Thickness(20, 0, 20, 5);
            mainArea.HorizontalOptions = LayoutOptions.FillAndExpand;
            mainArea.VerticalOptions = LayoutOptions.FillAndExpand;

            var descriptionLabels = new Grid();
            descriptionLabels.HorizontalOptions = LayoutOptions.FillAndExpand;
            descriptionLabels.VerticalOptions = LayoutOptions.Start;
            descriptionLabels.Margin = new Thickness(0, 0, 0, 0);
            descriptionLabels.SetBinding(VisualElement.IsVisibleProperty, new Binding("DemoDescription", converter: ObjectVisibilityConverter.Instance));
            descriptionLabels.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            descriptionLabels.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var descriptionLabelsHeader = new StackLayout();
            descriptionLabelsHeader.Style = FindStaticResource<Style>("RowStackLayout", VisualElement.StyleProperty, descriptionLabelsHeader, descriptionLabels, mainArea, scrollView, this);
            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("DemoDescription"));
            descriptionLabel.LineBreakMode = LineBreakMode.WordWrap;
            descriptionLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            descriptionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            descriptionLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, descriptionLabel, descriptionLabelsHeader, descriptionLabels, mainArea, scrollView, this);
            descriptionLabelsHeader.Children.Add(descriptionLabel);
            descriptionLabels.Children.Add(descriptionLabelsHeader);
            var secondaryDescriptionSeparator = new Separator();
            Grid.SetRow(secondaryDescriptionSeparator, 1);
            descriptionLabels.Children.Add(secondaryDescriptionSeparator);
            mainArea.Children.Add(descriptionLabels);

            var productArea = new StackLayout();
            productArea.SetBinding(BindableObject.BindingContextProperty, new Binding("ProductViewModel"));

            var nameRow = new StackLayout();
            nameRow.Style = FindStaticResource<Style>("RowStackLayout", VisualElement.StyleProperty, nameRow, productArea, mainArea, scrollView, this);
            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("ProductName", Label.TextProperty, nameLabel, nameRow, productArea, mainArea, scrollView, this));
            nameLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, nameLabel, nameRow, productArea, mainArea, scrollView, this);
            nameRow.Children.Add(nameLabel);
            var nameValueTextBox = new TextBox();
            nameValueTextBox.SetBinding(Entry.TextProperty, new Binding("Name"));
            nameValueTextBox.WidthRequest = 150;
            nameValueTextBox.Style = FindStaticResource<Style>("SimpleTextBoxStyle", VisualElement.StyleProperty, nameValueTextBox, nameRow, productArea, mainArea, scrollView, this);
            var resetNameBehavior = new ResetDefaultValueBehavior();
            resetNameBehavior.SetBinding(ResetDefaultValueBehavior.DefaultValueProperty, ProvideResourceBinding("ProductName", ResetDefaultValueBehavior.DefaultValueProperty, resetNameBehavior, nameValueTextBox, nameRow, productArea, mainArea, scrollView, this));
            nameValueTextBox.Behaviors.Add(resetNameBehavior);
            nameRow.Children.Add(nameValueTextBox);
            productArea.Children.Add(nameRow);
            productArea.Children.Add(new Separator());

            var countRow = new StackLayout();
            countRow.Style = FindStaticResource<Style>("RowStackLayout", VisualElement.StyleProperty, countRow, productArea, mainArea, scrollView, this);
            var countLabel = new Label();
            countLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("Quantity", Label.TextProperty, countLabel, countRow, productArea, mainArea, scrollView, this));
            countLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, countLabel, countRow, productArea, mainArea, scrollView, this);
            countRow.Children.Add(countLabel);
            var countErrorGrid = new Grid();
            countErrorGrid.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: this));
            var countErrorMarker = new ImageButton();
            countErrorMarker.Source = (ImageSource)((IMarkupExtension)new ImageBindingExtension { Key = "Controls/error/error.png" }).ProvideValue(CreateServiceProvider(ImageButton.SourceProperty, countErrorMarker, countErrorGrid, countRow, productArea, mainArea, scrollView, this));
            countErrorMarker.Margin = new Thickness(0, 0, 2, 0);
            countErrorMarker.VerticalOptions = LayoutOptions.Center;
            countErrorMarker.HeightRequest = 24;
            countErrorMarker.WidthRequest = 24;
            countErrorMarker.HorizontalOptions = LayoutOptions.Start;
            countErrorMarker.SetBinding(VisualElement.IsVisibleProperty, new Binding("ErrorViewModel.HasErrors"));
            countErrorMarker.SetBinding(ImageButton.CommandProperty, new Binding("ErrorViewModel.OpenErrorTooltipCommand"));
            countErrorGrid.Children.Add(countErrorMarker);
            countRow.Children.Add(countErrorGrid);
            var countValueStepper = new NumericUpDown();
            countValueStepper.SetBinding(NumericUpDown.ValueProperty, new Binding("Quantity"));
            countValueStepper.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            countValueStepper.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            countRow.Children.Add(countValueStepper);
            productArea.Children.Add(countRow);
            productArea.Children.Add(new Separator());

            var pricePerProductRow = new StackLayout();
            pricePerProductRow.Style = FindStaticResource<Style>("RowStackLayout", VisualElement.StyleProperty, pricePerProductRow, productArea, mainArea, scrollView, this);
            var pricePerProductLabel = new Label();
            pricePerProductLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("PricePerProduct", Label.TextProperty, pricePerProductLabel, pricePerProductRow, productArea, mainArea, scrollView, this));
            pricePerProductLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, pricePerProductLabel, pricePerProductRow, productArea, mainArea, scrollView, this);
            pricePerProductRow.Children.Add(pricePerProductLabel);
            var pricePerProductValueTextBox = new TextBox();
            pricePerProductValueTextBox.SetBinding(Entry.TextProperty, new Binding("Price", converter: DoubleValueConverter.Instance));
            pricePerProductValueTextBox.Keyboard = Keyboard.Numeric;
            pricePerProductValueTextBox.WidthRequest = 100;
            pricePerProductValueTextBox.Style = FindStaticResource<Style>("SimpleTextBoxStyle", VisualElement.StyleProperty, pricePerProductValueTextBox, pricePerProductRow, productArea, mainArea, scrollView, this);
            pricePerProductValueTextBox.Behaviors.Add(new NumericValidationBehavior());
            pricePerProductRow.Children.Add(pricePerProductValueTextBox);
            productArea.Children.Add(pricePerProductRow);
            productArea.Children.Add(new Separator());
            mainArea.Children.Add(productArea);

            var shareEquallyRow = new StackLayout();
            shareEquallyRow.Style = FindStaticResource<Style>("RowStackLayout", VisualElement.StyleProperty, shareEquallyRow, mainArea, scrollView, this);
            var shareEquallyLabel = new Label();
            shareEquallyLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("ShareEquallyForAll", Label.TextProperty, shareEquallyLabel, shareEquallyRow, mainArea, scrollView, this));
            shareEquallyLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, shareEquallyLabel, shareEquallyRow, mainArea, scrollView, this);
            shareEquallyRow.Children.Add(shareEquallyLabel);
            var shareEquallySwitch = new Switch();
            shareEquallySwitch.SetBinding(Switch.IsToggledProperty, new Binding("IsSharingEqually"));
            shareEquallySwitch.HorizontalOptions = LayoutOptions.EndAndExpand;
            shareEquallyRow.Children.Add(shareEquallySwitch);
            mainArea.Children.Add(shareEquallyRow);
            mainArea.Children.Add(new Separator());

            var personsRow = new StackLayout();
            personsRow.Style = FindStaticResource<Style>("RowStackLayout", VisualElement.StyleProperty, personsRow, mainArea, scrollView, this);
            var personsLabel = new Label();
            personsLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("ShareWithPersons", Label.TextProperty, personsLabel, personsRow, mainArea, scrollView, this));
            personsLabel.Style = FindStaticResource<Style>("SecondaryHeaderLabel", VisualElement.StyleProperty, personsLabel, personsRow, mainArea, scrollView, this);
            personsRow.Children.Add(personsLabel);
            mainArea.Children.Add(personsRow);

            positionsListView.Margin = new Thickness(-10, 10, -20, 0);
            positionsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("PositionPersons"));
            positionsListView.SeparatorVisibility = SeparatorVisibility.Default;
            positionsListView.SeparatorColor = FindStaticResource<Color>("PrimaryHeaderColor", ListView.SeparatorColorProperty, positionsListView, mainArea, scrollView, this);
            positionsListView.BackgroundColor = FindStaticResource<Color>("PrimaryBackgroundColor", VisualElement.BackgroundColorProperty, positionsListView, mainArea, scrollView, this);
            positionsListView.HasUnevenRows = true;

            var positionListHeaderGrid = new Grid();
            positionListHeaderGrid.Margin = new Thickness(0, 0, 0, 0);
            positionListHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            positionListHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
            positionListHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5) });
            positionListHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            positionListHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            positionListHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var personNameLabel = new Label();
            Grid.SetRow(personNameLabel, 0);
            Grid.SetColumn(personNameLabel, 0);
            personNameLabel.Margin = new Thickness(10, 0, 0, 0);
            personNameLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, personNameLabel, positionListHeaderGrid, positionsListView, mainArea, scrollView, this);
            personNameLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("PersonName", Label.TextProperty, personNameLabel, positionListHeaderGrid, positionsListView, mainArea, scrollView, this));
            personNameLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
            positionListHeaderGrid.Children.Add(personNameLabel);

            var quantityLabel = new Label();
            Grid.SetRow(quantityLabel, 0);
            Grid.SetColumn(quantityLabel, 1);
            quantityLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, quantityLabel, positionListHeaderGrid, positionsListView, mainArea, scrollView, this);
            quantityLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("Quantity", Label.TextProperty, quantityLabel, positionListHeaderGrid, positionsListView, mainArea, scrollView, this));
            quantityLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            positionListHeaderGrid.Children.Add(quantityLabel);

            var sharedLabel = new Label();
            Grid.SetRow(sharedLabel, 0);
            Grid.SetColumn(sharedLabel, 2);
            sharedLabel.Margin = new Thickness(0, 0, 20, 0);
            sharedLabel.Style = FindStaticResource<Style>("SecondarySimpleLabel", VisualElement.StyleProperty, sharedLabel, positionListHeaderGrid, positionsListView, mainArea, scrollView, this);
            sharedLabel.SetBinding(Label.TextProperty, ProvideResourceBinding("Shared", Label.TextProperty, sharedLabel, positionListHeaderGrid, positionsListView, mainArea, scrollView, this));
            sharedLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            positionListHeaderGrid.Children.Add(sharedLabel);

            var personSeparator = new BoxView();
            Grid.SetRow(personSeparator, 2);
            Grid.SetColumn(personSeparator, 0);
            Grid.SetColumnSpan(personSeparator, 3);
            personSeparator.Margin = new Thickness(5, 0, 0, 0);
            personSeparator.BackgroundColor = FindStaticResource<Color>("PrimaryHeaderColor", VisualElement.BackgroundColorProperty, personSeparator, positionListHeaderGrid, positionsListView, mainArea, scrollView, this);
            positionListHeaderGrid.Children.Add(personSeparator);

            positionsListView.Header = positionListHeaderGrid;
            positionsListView.ItemTemplate = new DataTemplate(LoadPositionTemplate);
            mainArea.Children.Add(positionsListView);

            scrollView.Content = mainArea;
            Content = scrollView;
        }

        private BindingBase ProvideResourceBinding(string key, object targetProperty, params object[] targetAndParents)
        {
            return ((IMarkupExtension<BindingBase>)new ResourceBindingExtension { Key = key }).ProvideValue(CreateServiceProvider(targetProperty, targetAndParents));
        }

        private T FindStaticResource<T>(string key, object targetProperty, params object[] targetAndParents)
        {
            return (T)new StaticResourceExtension { Key = key }.ProvideValue(CreateServiceProvider(targetProperty, targetAndParents));
        }

        private IServiceProvider CreateServiceProvider(object targetProperty, params object[] targetAndParents)
        {
            var serviceProvider = new XamlServiceProvider();
            var valueTarget = new SimpleValueTargetProvider(targetAndParents, targetProperty, NameScope.GetNameScope(this));
            serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
            serviceProvider.Add(typeof(IReferenceProvider), valueTarget);
            return serviceProvider;
        }
    }
}
