using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using SplitTheBill.Controls;

namespace SplitTheBill
{
    public partial class App : Application
    {
        /// <summary>
        /// Builds every app-wide colour, style and page template before any page can look them up.
        /// Keys must stay unique; adding a key twice makes ResourceDictionary.Add throw.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;

            var primaryHeaderColor = Color.FromHex("#D8606060");
            var primaryBackgroundColor = Color.White;
            var secondaryBackgroundColor = Color.FromHex("#FDFDFD");
            var secondaryBorderBackgroundColor = Color.FromHex("#FDFDFD");
            var carouselBarColor = Color.FromHex("#47A7BC");
            var positiveMoneyTransferColor = Color.FromHex("#1FB30C");
            var negativeMoneyTransferColor = Color.FromHex("#FB376A");
            var shadowColor = Color.FromHex("#D3D3D3");
            var cloudBackgroundColor = Color.FromHex("#FFFFFF");
            var popupBackgroundColor = Color.FromHex("#FFFFFF");
            var topPopupBackgroundColor = Color.FromHex("#6D000000");

            resources.Add("PrimaryHeaderColor", primaryHeaderColor);
            resources.Add("PrimaryBackgroundColor", primaryBackgroundColor);
            resources.Add("SecondaryBackgroundColor", secondaryBackgroundColor);
            resources.Add("SecondaryBorderBackgroundColor", secondaryBorderBackgroundColor);
            resources.Add("CarouselBarColor", carouselBarColor);
            resources.Add("PositiveMoneyTransferColor", positiveMoneyTransferColor);
            resources.Add("NegativeMoneyTransferColor", negativeMoneyTransferColor);
            resources.Add("ShadowColor", shadowColor);
            resources.Add("CloudBackgroundColor", cloudBackgroundColor);
            resources.Add("PopupBackgroundColor", popupBackgroundColor);
            resources.Add("TopPopupBackgroundColor", topPopupBackgroundColor);

            resources.Add("HeaderLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 24d },
                    new Setter { Property = Label.TextColorProperty, Value = primaryHeaderColor },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 5) }
                }
            });

            resources.Add("SecondaryHeaderLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 18d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = Label.TextColorProperty, Value = primaryHeaderColor },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 5) }
                }
            });

            resources.Add("PrimaryButtonStyle", new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.TextColorProperty, Value = Color.White },
                    new Setter { Property = Button.FontSizeProperty, Value = 18d },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.CornflowerBlue },
                    new Setter { Property = Button.BorderRadiusProperty, Value = 9 }
                }
            });

            resources.Add("PrimaryLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            resources.Add("FontFamilyOpenSansRegular", new OnPlatform<string>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { "Android" }, Value = "RobotoMono-Regular.ttf#RobotoMono-Regular" }
                }
            });

            resources.Add(new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("FontFamilyOpenSansRegular") }
                }
            });

            resources.Add("FontFamilyName", new OnPlatform<string>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { "iOS" }, Value = "HelveticaNeue-Medium" },
                    new On { Platform = new List<string> { "Android" }, Value = "OpenSans" },
                    new On { Platform = new List<string> { "WinPhone" }, Value = "Segoe UI" }
                }
            });

            resources.Add("LogoLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("FontFamilyName") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            var hintBackgroundColor = Color.FromHex("#1B77C0");
            var logoColor = Color.FromHex("#59232FD3");
            var logoTextColor = Color.FromHex("#E6FFFFFF");
            var secondaryTextColor = Color.FromHex("#D8606060");
            var primaryTextColor = Color.FromHex("#D8000000");
            var mainButtonColor = Color.FromHex("#FB376A");
            var errorColor = Color.FromHex("#FBFF0000");
            var mainButtonDisabledColor = Color.FromHex("#80FA376B");

            resources.Add("HintBackgroundColor", hintBackgroundColor);
            resources.Add("LogoColor", logoColor);
            resources.Add("LogoTextColor", logoTextColor);
            resources.Add("SecondaryTextColor", secondaryTextColor);
            resources.Add("PrimaryTextColor", primaryTextColor);
            resources.Add("MainButtonColor", mainButtonColor);
            resources.Add("ErrorColor", errorColor);
            resources.Add("MainButtonDisabledColor", mainButtonDisabledColor);

            resources.Add("NavigationMenuLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 18d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
                }
            });

            resources.Add("NextButtonStyle", new Style(typeof(Button))
            {
                Triggers =
                {
                    new Trigger(typeof(Button))
                    {
                        Property = VisualElement.IsEnabledProperty,
                        Value = false,
                        Setters =
                        {
                            new Setter { Property = VisualElement.BackgroundColorProperty, Value = mainButtonDisabledColor }
                        }
                    }
                },
                Setters =
                {
                    new Setter { Property = Button.TextProperty, Value = "Next" },
                    new Setter { Property = Button.TextColorProperty, Value = logoTextColor },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = mainButtonColor },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 50d },
                    new Setter { Property = Button.FontSizeProperty, Value = 24d },
                    new Setter { Property = Button.BorderRadiusProperty, Value = 0 }
                }
            });

            resources.Add("RowStackLayout", new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 5) },
                    new Setter { Property = StackLayout.SpacingProperty, Value = 0d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand }
                }
            });

            var simpleTextBoxStyle = new Style(typeof(Entry))
            {
                Setters =
                {
                    new Setter { Property = Entry.FontSizeProperty, Value = 18d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 0, 0) },
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 160d },
                    new Setter { Property = Entry.PlaceholderColorProperty, Value = secondaryTextColor },
                    new Setter { Property = Entry.TextColorProperty, Value = primaryTextColor },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter { Property = Entry.HorizontalTextAlignmentProperty, Value = TextAlignment.End }
                }
            };
            resources.Add("SimpleTextBoxStyle", simpleTextBoxStyle);

            resources.Add("TextBoxAtStartStyle", new Style(typeof(Entry))
            {
                BasedOn = simpleTextBoxStyle,
                Setters =
                {
                    new Setter { Property = Entry.HorizontalTextAlignmentProperty, Value = TextAlignment.Start }
                }
            });

            var secondarySimpleLabel = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.MinimumWidthRequestProperty, Value = 110d },
                    new Setter { Property = Label.FontSizeProperty, Value = 18d },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 2, 0) },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.TextColorProperty, Value = secondaryTextColor },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            };
            resources.Add("SecondarySimpleLabel", secondarySimpleLabel);

            resources.Add("PrimarySimpleLabel", new Style(typeof(Label))
            {
                BasedOn = secondarySimpleLabel,
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = primaryTextColor }
                }
            });

            resources.Add("SecondaryHeaderLabel", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 24d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.TextColorProperty, Value = secondaryTextColor },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
                }
            });

            resources.Add("PrimaryListViewLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = primaryTextColor },
                    new Setter { Property = Label.FontSizeProperty, Value = 18d },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 0, 2, 0) }
                }
            });

            resources.Add("EmptyLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = secondaryTextColor },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(10, 10) },
                    new Setter { Property = Label.FontSizeProperty, Value = 24d },
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
                }
            });

            var secondDesignPageLayoutTemplate = new ControlTemplate(LoadSecondDesignPageLayout);
            resources.Add("SecondDesignPageLayoutTemplate", secondDesignPageLayoutTemplate);

            resources.Add(new Style(typeof(ContentView))
            {
                Setters =
                {
                    new Setter { Property = TemplatedView.ControlTemplateProperty, Value = secondDesignPageLayoutTemplate }
                }
            });

            resources.Add(new Style(typeof(Button))
            {
                Triggers =
                {
                    new Trigger(typeof(Button))
                    {
                        Property = VisualElement.IsEnabledProperty,
                        Value = false,
                        Setters =
                        {
                            new Setter { Property = VisualElement.OpacityProperty, Value = 0.8 },
                            new Setter { Property = Button.TextColorProperty, Value = new DynamicResource("LogoTextColor") }
                        }
                    }
                },
                Setters =
                {
                    new Setter
                    {
                        Property = Button.BorderColorProperty,
                        Value = new OnPlatform<Color>
                        {
                            Platforms =
                            {
                                new On { Platform = new List<string> { "Android" }, Value = Color.Transparent }
                            }
                        }
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = new OnPlatform<Color>
                        {
                            Platforms =
                            {
                                new On { Platform = new List<string> { "Android" }, Value = Color.Transparent }
                            }
                        }
                    }
                }
            });

            resources.Add("MicImageStyle", new Style(typeof(ImageButton))
            {
                Setters =
                {
                    new Setter { Property = ImageButton.BorderColorProperty, Value = Color.Transparent },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent }
                }
            });

            var pressedScale = new OnPlatform<double>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { "Android" }, Value = 0.8 },
                    new On { Platform = new List<string> { "iOS" }, Value = 1d }
                }
            };

            resources.Add(new Style(typeof(ImageButton))
            {
                Setters =
                {
                    new Setter { Property = ImageButton.BorderColorProperty, Value = Color.Transparent },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                    new Setter
                    {
                        Property = VisualStateManager.VisualStateGroupsProperty,
                        Value = new VisualStateGroupList
                        {
                            new VisualStateGroup
                            {
                                Name = "CommonStates",
                                States =
                                {
                                    new VisualState
                                    {
                                        Name = "Normal",
                                        Setters =
                                        {
                                            new Setter { Property = VisualElement.ScaleProperty, Value = 1d }
                                        }
                                    },
                                    new VisualState
                                    {
                                        Name = "Pressed",
                                        Setters =
                                        {
                                            new Setter { Property = VisualElement.ScaleProperty, Value = pressedScale }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });

            Resources = resources;
        }
    }
}
