/*
 * Builds in code the visual tree for a page template and returns it. The root is an AbsoluteLayout
 * holding three layers: a full-size three-row Grid, an error hint overlay and a centred busy
 * indicator. Grid row 0 is a header made of a logo image, a colour overlay, a title with a
 * two-part gradient underline, a curved block and corner buttons. Row 1 hosts a ContentPresenter
 * for the page content, and row 2 holds an ad banner. Most controls use TemplateBinding to reach
 * properties of the templated parent, while ad settings, device info and the error tooltip bind to
 * shared singletons.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using SplitTheBill.Controls;
using System.Linq;
using SplitTheBill.Converters;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.PCL;

namespace SplitTheBill
{
    public partial class App : Application
    {
        /// <summary>
        /// Creates a new loader on each call, so every caller gets its own freshly built tree.
        /// </summary>
        private static object LoadSecondDesignPageLayout()
        {
            return new AppTemplateLoader().LoadDataTemplate();
        }

        private sealed partial class AppTemplateLoader
        {
            /// <summary>
            /// Builds the tree top-down and returns the AbsoluteLayout root as object. Nothing is
            /// cached, so each call allocates every control again.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var root = new AbsoluteLayout();
                // The NameScope sits on the root so that the names registered below ("Left",
                // "Right") resolve within this tree. The same scope is also handed to ProvideImage
                // for each image.
                var nameScope = new NameScope();
                NameScope.SetNameScope(root, nameScope);

                // Row 0 is Auto and takes the height of its tallest child, the 230-high logo. Row
                // 1 is Star and takes whatever height remains. Row 2 is Auto, so the ad row takes
                // no height when it is hidden. Zero spacing lets the rows touch.
                var grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength (1, GridUnitType.Auto)},
                        new RowDefinition { Height = new GridLength (1, GridUnitType.Star)},
                        new RowDefinition { Height = new GridLength (1, GridUnitType.Auto)}
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star)}
                    },
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    BackgroundColor = Color.White
                };
                // With AbsoluteLayoutFlags.All the rectangle (0,0,1,1) is read as proportions, so
                // the grid covers the whole root.
                AbsoluteLayout.SetLayoutBounds(grid, new Rectangle(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(grid, AbsoluteLayoutFlags.All);

                // HeightRequest 230 sets the height of header row 0. The DarkSlateBlue background
                // shows wherever the image has not drawn.
                var logoImage = new Image
                {
                    BackgroundColor = Color.DarkSlateBlue,
                    HeightRequest = 230,
                    Aspect = Aspect.AspectFill
                };
                Grid.SetRow(logoImage, 0);
                // The cast expects ImageBindingExtension to produce an ImageSource for the logo
                // key.
                logoImage.Source = (ImageSource)ProvideImage("main-logo.jpg", logoImage, Image.SourceProperty, nameScope);
                grid.Children.Add(logoImage);

                // Added after the image in the same row, so it draws on top of it. The "LogoColor"
                // key must exist in the application resources.
                var logoOverlay = new BoxView
                {
                    BackgroundColor = (Color)Application.Current.Resources["LogoColor"]
                };
                Grid.SetRow(logoOverlay, 0);
                grid.Children.Add(logoOverlay);

                // CenterAndExpand places the title block vertically within the header row.
                var headerStack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(headerStack, 0);

                var headerGrid = new Grid();

                var titleStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center
                };

                // The style is assigned first and the explicit values follow; local values take
                // precedence over style setters. The -25 top margin lifts the title 25 units above
                // its centred position.
                var headerLabel = new Label
                {
                    Style = (Style)Application.Current.Resources["LogoLabelStyle"],
                    FontAttributes = FontAttributes.None,
                    FontSize = 45,
                    TextColor = (Color)Application.Current.Resources["LogoTextColor"],
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(25, -25, 25, 0)
                };
                // The title text comes from the HeaderText property of the templated parent.
                headerLabel.SetBinding(Label.TextProperty, new TemplateBinding("HeaderText"));
                titleStack.Children.Add(headerLabel);

                // A 1-high, 200-wide horizontal strip holds the two gradient halves of the
                // underline side by side.
                var lineStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    HeightRequest = 1,
                    WidthRequest = 200,
                    Margin = new Thickness(25, 0, 25, 0)
                };

                // The left half runs from Transparent to White. Its -3 right margin overlaps the
                // right half so the two meet without a gap.
                var leftGradient = new GradientColorStack
                {
                    Margin = new Thickness(0, 0, -3, 0),
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = 30,
                    StartY = 0.1,
                    EndY = 0.5,
                    StartX = 0.15,
                    EndX = 0.85,
                    StartColor = Color.Transparent,
                    EndColor = Color.White
                };
                ((INameScope)nameScope).RegisterName("Left", leftGradient);
                // The registered name becomes the StyleId only when no StyleId has been set
                // already. The same rule applies to the right half.
                if (leftGradient.StyleId == null)
                {
                    leftGradient.StyleId = "Left";
                }
                lineStack.Children.Add(leftGradient);

                // Mirrors the left half: colours run from White to Transparent, StartY and EndY
                // are swapped, and the -3 margin sits on the left.
                var rightGradient = new GradientColorStack
                {
                    Margin = new Thickness(-3, 0, 0, 0),
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = 30,
                    EndY = 0.1,
                    StartY = 0.5,
                    EndX = 0.85,
                    StartX = 0.15,
                    StartColor = Color.White,
                    EndColor = Color.Transparent
                };
                ((INameScope)nameScope).RegisterName("Right", rightGradient);
                if (rightGradient.StyleId == null)
                {
                    rightGradient.StyleId = "Right";
                }
                lineStack.Children.Add(rightGradient);

                titleStack.Children.Add(lineStack);
                headerGrid.Children.Add(titleStack);
                headerStack.Children.Add(headerGrid);
                grid.Children.Add(headerStack);

                // Added after the image, overlay and title, so it draws above them along the
                // bottom edge of row 0.
                var logoHeaderBlock = new LogoHeaderBlock
                {
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.Fill,
                    ControlPointX1 = 0.3,
                    ControlPointX2 = 0.7,
                    ControlPointY = 0.7,
                    HeightRequest = 50
                };
                Grid.SetRow(logoHeaderBlock, 0);
                grid.Children.Add(logoHeaderBlock);

                // The back button sits in the top-left corner of the header, 46×46 with a 15-unit
                // margin.
                var backButton = new ImageButton
                {
                    Margin = new Thickness(15),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    HeightRequest = 46,
                    WidthRequest = 46,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(backButton, 0);
                backButton.Source = (ImageSource)ProvideImage("Navigation/back/back.png", backButton, ImageButton.SourceProperty, nameScope);
                // Visibility is computed from the BackCommand value by ObjectVisibilityConverter.
                // The "." template binding passes the templated parent itself as the command
                // parameter.
                backButton.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("BackCommand", converter: ObjectVisibilityConverter.Instance));
                backButton.SetBinding(ImageButton.CommandProperty, new TemplateBinding("BackCommand"));
                backButton.SetBinding(ImageButton.CommandParameterProperty, new TemplateBinding("."));
                grid.Children.Add(backButton);

                // The save button shares the top-right corner with the settings stack.
                var saveButton = new ImageButton
                {
                    Margin = new Thickness(15),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.End,
                    HeightRequest = 44,
                    WidthRequest = 44,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(saveButton, 0);
                saveButton.Source = (ImageSource)ProvideImage("Navigation/save/save.png", saveButton, ImageButton.SourceProperty, nameScope);
                // The save button is bound to IsCreatingItem directly. The settings stack reads
                // the same flag through InverseBoolConverter, so the two controls are driven by
                // one value.
                saveButton.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("IsCreatingItem"));
                saveButton.SetBinding(ImageButton.CommandProperty, new TemplateBinding("SaveCommand"));
                grid.Children.Add(saveButton);

                var settingsStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(settingsStack, 0);
                settingsStack.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("IsCreatingItem", converter: InverseBoolConverter.Instance));

                // Source and size are set after construction, after the initializer that sets
                // margin and alignment.
                var settingsButton = new RippleImageButton
                {
                    Margin = new Thickness(15, 10, 0, 15),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.End
                };
                settingsButton.Source = (ImageSource)ProvideImage("Navigation/settings/dots.png", settingsButton, Image.SourceProperty, nameScope);
                settingsButton.HeightRequest = 25;
                settingsButton.WidthRequest = 25;
                // Visibility follows the SettingsCommand value through ObjectVisibilityConverter,
                // in the same way as the back and add buttons.
                settingsButton.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("SettingsCommand", converter: ObjectVisibilityConverter.Instance));
                settingsButton.SetBinding(RippleImageButton.CommandProperty, new TemplateBinding("SettingsCommand"));
                // When ApplicationContext.Instance.DeviceInfo.IsIphoneXorSimilar matches "True",
                // the margin changes from (15,10,0,15) to (15,10,10,15), adding 10 units on the
                // right edge.
                settingsButton.Triggers.Add(new DataTrigger(typeof(RippleImageButton))
                {
                    Binding = new Binding("DeviceInfo.IsIphoneXorSimilar", source: ApplicationContext.Instance),
                    Value = "True",
                    Setters = {
                        new Setter {Property = View.MarginProperty, Value = new Thickness(15, 10, 10, 15)}
                    }
                });
                settingsStack.Children.Add(settingsButton);
                grid.Children.Add(settingsStack);

                // The add button sits at the bottom-right of the header row, 40 units from the
                // right edge and 9 from the bottom.
                var addButton = new ImageButton
                {
                    Margin = new Thickness(0, 0, 40, 9),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.End,
                    HeightRequest = 50,
                    WidthRequest = 50,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(addButton, 0);
                addButton.Source = (ImageSource)ProvideImage("Navigation/add/add.png", addButton, ImageButton.SourceProperty, nameScope);
                addButton.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("AddCommand", converter: ObjectVisibilityConverter.Instance));
                addButton.SetBinding(ImageButton.CommandProperty, new TemplateBinding("AddCommand"));
                // Like the back button, it passes the templated parent as the command parameter.
                addButton.SetBinding(ImageButton.CommandParameterProperty, new TemplateBinding("."));
                grid.Children.Add(addButton);

                // In the Star row 1, the ContentPresenter shows the content of the templated page.
                var contentPresenter = new ContentPresenter();
                Grid.SetRow(contentPresenter, 1);
                grid.Children.Add(contentPresenter);

                var adGrid = new Grid();
                Grid.SetRow(adGrid, 2);
                // The ad row is shown only while ShowAdBanner is true, and the Auto height lets it
                // collapse otherwise.
                adGrid.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("ShowAdBanner"));

                var adView = new AdMobView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The ad unit id is bound to ApplicationContext.Instance, not to the template, so
                // every page using this template shows the same block.
                adView.SetBinding(AdMobView.AdUnitIdProperty, new Binding("AdSettings.BlockId", source: ApplicationContext.Instance));
                adGrid.Children.Add(adView);
                grid.Children.Add(adGrid);

                root.Children.Add(grid);

                // The hint control is added after the grid, so it draws over the page. Its
                // BindingContext is ToolTipService.Instance.CurrentErrorViewModel. The source-less
                // bindings that follow, including the tap command, resolve against that view
                // model.
                var hintControl = new HintControl();
                hintControl.SetBinding(BindableObject.BindingContextProperty, new Binding("CurrentErrorViewModel", source: ToolTipService.Instance));
                hintControl.SetBinding(HintControl.TextProperty, new Binding("ErrorText"));
                hintControl.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsErrorTooltipVisible"));
                // Tapping the hint runs CloseErrorTooltipCommand from the current error view
                // model.
                var closeTap = new TapGestureRecognizer();
                closeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CloseErrorTooltipCommand"));
                hintControl.GestureRecognizers.Add(closeTap);
                root.Children.Add(hintControl);

                var activityIndicator = new ActivityIndicator
                {
                    Scale = 1.5,
                    Color = Color.Black
                };
                // PositionProportional makes (0.5, 0.5) the centre of the root. A width and height
                // of -1 are AbsoluteLayout's AutoSize value, so the spinner keeps its natural
                // size. Added last, it draws above everything else.
                AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
                // Both visibility and animation follow IsBusy, so the spinner is shown only while
                // it runs.
                activityIndicator.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("IsBusy"));
                activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new TemplateBinding("IsBusy"));
                root.Children.Add(activityIndicator);

                return root;
            }

            /// <summary>
            /// Builds a minimal XAML service provider whose IProvideValueTarget reports the given
            /// control, property and name scope. It then asks ImageBindingExtension, with the given
            /// Key, to produce the value. The result is returned untyped, and callers cast it to
            /// ImageSource.
            /// </summary>
            private static object ProvideImage(string key, BindableObject target, BindableProperty property, INameScope nameScope)
            {
                var serviceProvider = new XamlServiceProvider();
                serviceProvider.Add(typeof(IProvideValueTarget), new SimpleValueTargetProvider(new object[] { target }, property, nameScope));
                return ((IMarkupExtension)new ImageBindingExtension { Key = key }).ProvideValue(serviceProvider);
            }
        }
    }
}
