/*
 * Drives the Android app end to end through a host program: each test launches it into a new
 * temporary data folder, reads the screen as text lines, and taps or types by finding a line that
 * contains a given text. Each helper action then runs the main looper until it is quiet, so the
 * next screen read reflects what the action caused. Assertions check page names and row texts on
 * the screen and, where the screen does not show it, the app's ApplicationContext or the visible
 * page's view model. LaunchHome and AddProductPaidByAnn chain these steps into paths that many
 * tests share.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidHost;
using SplitTheBill.Android;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Extensions;
using SplitTheBill.Domain.Interfaces;
using Xunit;

namespace SplitTheBill.Tests
{
    /// <summary>
    /// Starts the app as the device does, in a new data folder, and acts on its screen as the host
    /// program does.
    /// </summary>
    public class AppTests
    {
        /// <summary>
        /// Without a folder, a new folder under the temp path is named with a GUID, so no two tests
        /// share data; passing back the returned folder starts the app again on what the earlier
        /// launch stored. The culture is set before launching so that culture-dependent text starts
        /// out the same on any machine.
        /// </summary>
        internal static string Launch(string folder = null)
        {
            folder ??= Path.Combine(Path.GetTempPath(), "stb-" + Guid.NewGuid());
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            ActionDispatcher.Instance.Wait();
            Launcher.Launch(typeof(MainActivity).Assembly, folder);
            // Running the looper until quiet lets startup finish before the caller reads the
            // screen.
            Looper.MainLooper.RunUntilQuiet();
            return folder;
        }

        /// <summary>
        /// A first launch, past the welcome page, with extended mode on.
        /// </summary>
        internal static void LaunchHome()
        {
            Launch();
            Tap("<Got it>");
            // Extended mode is set directly on the settings object rather than through the
            // settings screen, which SettingsSwitchLanguageAndExtendedModeAndShowReadOnlyDemos
            // covers.
            ApplicationContext.Instance.SettingsService.Settings.IsExtendedApplicationMode = true;
        }

        /// <summary>
        /// Reads the screen anew on every access, so two uses can see different screens; Act keeps
        /// a single read so that finding and acting work on the same lines.
        /// </summary>
        internal static Screen Screen => Screen.Read();

        /// <summary>
        /// A substring match on any line, so "row: Ann |" also matches "row: Ann | 4.00".
        /// </summary>
        internal static bool Shows(string text) => Screen.Lines.Any(line => line.Contains(text));

        /// <summary>
        /// Single fails the test when no stored event, or more than one, has the name.
        /// </summary>
        internal static IEvent Event(string name) => ApplicationContext.Instance.DatabaseContext.EventRepository.Items.Single(e => e.Name == name);

        internal static void Act(string text, string argument = null, string below = null)
        {
            var screen = Screen;
            // With below, the search is given the position just before the line holding that text
            // as its start, so a common label such as "switch" or "Delete" is matched after that
            // row rather than wherever it first appears on the screen.
            var number = screen.Find(text, below == null ? 0 : screen.Find(below) - 1);
            // A number of zero or less counts as not found and fails the test with the whole
            // screen in the message.
            Assert.True(number > 0, $"'{text}' is not on the screen:\n{screen}");
            screen.Act(number, argument);
            Looper.MainLooper.RunUntilQuiet();
        }

        internal static void Tap(string text, string below = null) => Act(text, null, below);

        /// <summary>
        /// The field is found by text it currently shows, such as its label or its present value,
        /// as in ": \"0\"" or "\"Taxi\"".
        /// </summary>
        internal static void Type(string text, string value) => Act(text, value);

        internal static void Back()
        {
            Launcher.Back();
            Looper.MainLooper.RunUntilQuiet();
        }

        internal static void Say(string text)
        {
            Launcher.Say(text);
            Looper.MainLooper.RunUntilQuiet();
        }

        /// <summary>
        /// On the open bill: a product at the price, paid by Ann, then back to the list.
        /// </summary>
        internal static void AddProductPaidByAnn(string price, string name = null)
        {
            Tap("add.png");
            if (name != null)
            {
                Type("\"Product name\"", name);
            }
            Type("Price per item", price);
            Tap("Who paid");
            // Looking under Ann's row picks the switch in her row, not the first switch on the
            // page.
            Tap("switch", below: "row: Ann");
            Tap("()", below: "Paid");
            Tap("back.png");
        }

        [Fact]
        public void FirstLaunchShowsWelcomeAndDemosThenHomeWithTheStoredEvents()
        {
            var folder = Launch();
            Assert.True(Shows("WelcomePage"));
            Assert.True(Shows("row: A product for everyone"));

            // The second launch on the same folder skips the welcome page and lists the event that
            // the first launch stored.
            Launch(folder);
            Assert.True(Shows("HomePage"));
            Assert.True(Shows("row: Picnic at rock"));
        }

        [Fact]
        public void HomeAddsOpensAndDeletesEventsNewestFirst()
        {
            LaunchHome();
            Tap("add.png");
            Assert.True(Shows("AddPeopleStep"));
            Type("Name: ", "Ann");
            Tap("<Next>");
            // The first Back returns to the people step, and the second, from that first step,
            // raises the unsaved-changes prompt, which Yes answers by saving.
            Tap("<Back>");
            Tap("<Back>");
            Tap("<Yes>");
            Assert.True(Shows("HomePage"), Screen.ToString());
            // Find gives line numbers, so the smaller number for the new event means it is listed
            // above the older one.
            Assert.True(Screen.Find("row: New event") < Screen.Find("row: Picnic at rock"));

            Tap("row: New event");
            Assert.False(Shows("row: Ann |"));
            Tap("row: Bill name");
            AddProductPaidByAnn("8");
            Assert.True(Shows("row: Ann | 4.00"), Screen.ToString());
            Back();

            Tap("row: Picnic at rock");
            Assert.True(Shows("EditEventPage"));
            Back();
            // With no below text, the first Delete on the screen is matched, the one at the new
            // event on top, so only that event disappears.
            Tap("Delete");
            Assert.False(Shows("row: New event"));
            Assert.True(Shows("row: Picnic at rock"));
        }
    
        [Theory]
        [InlineData("<Yes>", true, "HomePage")]
        [InlineData("<No>", false, "HomePage")]
        [InlineData(null, true, "AddPeopleStep")]
        [InlineData("back button", true, "HomePage")]
        public void ClosePromptSavesDiscardsOrKeepsTheWizard(string answer, bool kept, string page)
        {
            LaunchHome();
            Tap("add.png");
            Type("Name: ", "Ann");
            // The back button on the first step goes home with no prompt, and the new event is
            // already listed there.
            if (answer == "back button")
            {
                Back();
                Assert.True(Shows("row: New event"), Screen.ToString());
                return;
            }
            Tap("<Back>");
            Assert.True(Shows("You made changes"));
            // A null answer dismisses the prompt with the back button instead of a tap; the cases
            // expect the wizard to stay open with the event still stored, as after Yes, while No
            // removes it.
            if (answer == null)
            {
                Back();
            }
            else
            {
                Tap(answer);
            }
            Assert.True(Shows(page), Screen.ToString());
            // The event is in the repository while the wizard is open, so kept tells whether the
            // answer left it there.
            Assert.Equal(kept, ApplicationContext.Instance.DatabaseContext.EventRepository.Items.Any(e => e.Name == "New event"));
        }
    
        [Fact]
        public void WizardNeedsAPersonAndAPricedBillThenShowsResultsAndTransfers()
        {
            LaunchHome();
            Tap("add.png");
            Tap("delete.png");
            Tap("delete.png");
            // With the entries removed by the two delete taps, Next does not leave the people
            // step.
            Tap("<Next>");
            Assert.True(Shows("AddPeopleStep"));
            Tap("<Add new person>");
            Type("Name: ", "Ann");
            Tap("<Add new person>");
            // The second name field is found by its still empty value, since the first one now
            // shows Ann.
            Type("Name: \"\"", "Bob");
            Tap("<Next>");

            Assert.True(Shows("AddChecksStepView"));
            // Next with only the unpriced default bill stays on the bill step, and so does the
            // later Next after the priced bill is deleted.
            Tap("<Next>");
            Assert.True(Shows("AddChecksStepView"));
            Tap("row: Bill name");
            AddProductPaidByAnn("5");
            Assert.True(Shows("row: Bill name | 5.00"), Screen.ToString());
            Tap("  Delete");
            Assert.False(Shows("row: Bill name"));
            Tap("<Next>");
            Assert.True(Shows("AddChecksStepView"), Screen.ToString());
            Tap("<Add bill>");
            Assert.True(Shows("EditCheckPage"));
            AddProductPaidByAnn("30", "Pizza");
            Tap("<Yes>");
            Assert.True(Shows("row: Bill name | 30.00"), Screen.ToString());
            Tap("<Next>");

            // The 30 bill split evenly over the two gives 15 each: Ann paid 30 and used 15, so she
            // stands at 15.00, while Bob paid nothing and used 15, so -15.00.
            Assert.True(Shows("row: Ann | 15.00"), Screen.ToString());
            Assert.True(Shows("row: Bob | -15.00"));
            Tap("<Show transfers>");
            Assert.True(Shows("MoneyTransfersPage"), Screen.ToString());
            Assert.True(Shows("Bob"));
        }
    
        [Fact]
        public void ClosingTheWizardFromItsLastStepListsTheNewEvent()
        {
            LaunchHome();
            Tap("add.png");
            Type("Name: ", "Ann");
            Tap("<Next>");
            Tap("row: Bill name");
            AddProductPaidByAnn("20");
            Tap("<Next>");
            // Close on the results step ends the wizard, and the home list then shows the event it
            // created.
            Tap("<Close>");
            Assert.True(Shows("row: New event"), Screen.ToString());
        }
    
        [Fact]
        public void BillEditsNameDiscountProductsAndWhoPaidAndShowsItsErrors()
        {
            LaunchHome();
            Tap("row: Picnic at rock");
            Tap("row: Bill");
            Type("Name", "Lunch");
            // The switch below the Discount label turns the discount on, and its field is then
            // found by its current value "0".
            Tap("switch", below: "Discount");
            Type(": \"0\"", "10");
            Assert.True(Shows("45.00"), Screen.ToString());
            Tap("error.png");
            Assert.True(Shows(LocalizedStrings.Resource.Sum_of_the_check_is_different_from_the_sum_of_payment), Screen.ToString());

            Tap("row: Beer");
            Type("Quantity", "1");
            // A quantity of 1 is below what the parts of Beer on this bill add up to, which raises
            // the quantity error under that field.
            Tap("error.png", below: "Quantity");
            Assert.True(Shows(LocalizedStrings.Resource.The_quantity_must_be_greater_or_equal_than_a_sum_of_the_parts_of_this_positions), Screen.ToString());
            Tap("Delete", below: "row: Pizza");
            Assert.False(Shows("row: Pizza"));
            Tap("back.png");
            // Leaving the bill shows it in the event under its new name.
            Assert.True(Shows("row: Lunch"), Screen.ToString());
        }
    
        [Fact]
        public void EditingAnEventShowsItsPeopleUsedProductsResultsAndTransfers()
        {
            LaunchHome();
            Tap("row: Picnic at rock");
            Type("Info", "Picnic");
            // The date goes in as an ISO value through Act; the home list later shows it as 02/01.
            Act("date", "2019-01-02");
            Tap("row: Alex");
            Assert.True(Shows("EditPersonPage"), Screen.ToString());
            Tap("Used products");
            Assert.True(Shows("UsedProductsPage"), Screen.ToString());
            Assert.True(Shows("Beer"));
            var picnic = Event("Picnic");
            // The product is added through the service on the main looper while the used-products
            // page is open, and that page must then show Tea exactly once.
            Looper.MainLooper.Post(() => ApplicationContext.Instance.ProductService.AddProduct(picnic, picnic.Checks[0], new Domain.Product { Name = "Tea", Quantity = 1 }));
            Looper.MainLooper.RunUntilQuiet();
            Assert.Single(Screen.Lines, line => line.Contains("row: Tea"));
            Back();
            Back();

            // The row is matched by name and result together, so the tap also checks Alex's amount
            // of 26.67.
            Tap("row: Alex | 26.67");
            Assert.True(Shows("PersonResultPage"), Screen.ToString());
            Assert.True(Shows("Pizza"));
            Assert.True(Shows("← Bob"), Screen.ToString());
            Back();
            Tap("<Show transfers>");
            Assert.True(Shows("MoneyTransfersPage"), Screen.ToString());
            Back();
            // The editor is the visible page's binding context, which lets the test run its
            // commands directly.
            var editor = (ViewModels.PCL.Events.IEditEventSegmentedPageViewModel)Xamarin.Forms.Platform.Android.FormsAppCompatActivity.VisiblePage(Xamarin.Forms.Application.Current).BindingContext;
            for (var page = 0; page < 4; page++)
            {
                editor.NextCommand.Execute(null);
            }
            // Four Next commands from the person step leave the editor on its Results page.
            Assert.Equal(ViewModels.PCL.Events.EditEventSelectedPageType.Results, editor.SelectedPageType);
            Back();
            // The home row shows the new name together with the date set above.
            Assert.True(Shows("row: Picnic | 02/01"), Screen.ToString());
        }
    
        [Fact]
        public void DeletingAPersonTakesThemOutOfResultsAndTransfers()
        {
            LaunchHome();
            Tap("row: Picnic at rock");
            // Delete is matched under Jhon's row; the name must then be gone from both the event
            // page and its transfers.
            Tap("Delete", below: "row: Jhon");
            Assert.False(Shows("Jhon"), Screen.ToString());
            Tap("<Show transfers>");
            Assert.False(Shows("Jhon"), Screen.ToString());
        }
    
        [Fact]
        public void BackWhileAClosingBillAsksWhoPaidLeavesTheSavedBill()
        {
            LaunchHome();
            Tap("row: Picnic at rock");
            Tap("<Add bill>");
            Tap("add.png");
            Type("Price per item", "4");
            Tap("back.png");
            // Yes on leaving the new bill opens the who-paid page with Alex's switch off; Back
            // from there still keeps the bill at 4.00.
            Tap("<Yes>");
            Assert.True(Shows("row: Alex | off"), Screen.ToString());
            Back();
            Assert.True(Shows("row: Bill name | 4.00"), Screen.ToString());
        }
    
        [Fact]
        public void VoiceAddsProductsInEnglishAndRussianWithTutorialHelpAndEdit()
        {
            LaunchHome();
            Tap("row: Picnic at rock");
            Tap("row: Bill");
            Tap("mic.png");
            Assert.True(Shows("VoiceCommandHelpTutorialPage"), Screen.ToString());
            // The first press of the mic opens a tutorial, left after four Next taps and OK; only
            // the second press starts listening.
            for (var page = 0; page < 4; page++)
            {
                Tap("<Next>");
            }
            Tap("<OK>");
            Tap("mic.png");
            Assert.True(Shows("listening"), Screen.ToString());
            Say("juice for 3 for alex");
            // "for 3" is read as one item at 3.00, giving a total of 3.00 for Alex.
            Assert.True(Shows("juice 1.00 for 3.00 each, total sum: 3.00 for Alex"), Screen.ToString());
            var result = (ViewModels.PCL.Checks.Products.IVoiceCommandResultViewModel)Xamarin.Forms.Platform.Android.FormsAppCompatActivity.VisiblePage(Xamarin.Forms.Application.Current).BindingContext;
            var popup = Screen;
            // OK is acted on through the kept screen without running the looper, and EditCommand
            // runs on the view model taken earlier, so both are handled by the single
            // RunUntilQuiet that follows.
            popup.Act(popup.Find("<OK>"));
            result.EditCommand.Execute(null);
            Looper.MainLooper.RunUntilQuiet();
            Assert.Single(Screen.Lines, line => line.Contains("row: juice | 3.00"));

            Tap("help.png");
            Tap("pizza for 10");
            Assert.True(Shows("VoiceCommandHelpItemPage"), Screen.ToString());
            Tap("<OK>");
            Tap("<OK>");

            // After the culture switch, replies and numbers are Russian: "3 пива за 15" gives 3 at
            // 5,00 each, since 15 / 3 = 5, with a comma as decimal separator.
            ApplicationContext.Instance.LocalizeSettings.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            Tap("mic.png");
            Say("3 пива за 15");
            Assert.True(Shows("пива 3,00 x 5,00 в сумме: 15,00"), Screen.ToString());
            Tap("<Изменить>");
            Assert.True(Shows(": \"пива\""), Screen.ToString());
        }
    
        [Fact]
        public void SettingsSwitchLanguageAndExtendedModeAndShowReadOnlyDemos()
        {
            Launch();
            Tap("<Got it>");
            Tap("dots.png");
            // Tapping the switch that reads off under Extended mode turns the mode on.
            Tap("switch off", below: "Extended mode");
            Assert.True(ApplicationContext.Instance.SettingsService.Settings.IsExtendedApplicationMode);

            Tap("Examples");
            Tap("row: A product for everyone");
            Assert.True(Shows("EditProductPage"), Screen.ToString());
            Assert.True(Shows(": \"Taxi\""));
            Type("\"Taxi\"", "Bus");
            var editor = (ViewModels.PCL.Checks.Products.IEditProductViewModel)Xamarin.Forms.Platform.Android.FormsAppCompatActivity.VisiblePage(Xamarin.Forms.Application.Current).BindingContext;
            // Typing Bus into the demo's field leaves the view model's name at Taxi, so the demo
            // product stays unchanged.
            Assert.Equal("Taxi", editor.ProductViewModel.Name);
            Back();
            Back();

            // Choosing picker entry "1" changes the language, which the reopened settings page
            // then shows in Russian.
            Act("picker", "1");
            Back();
            Tap("dots.png");
            Assert.True(Shows("Настройки"), Screen.ToString());
            Assert.True(ApplicationContext.Instance.LocalizeSettings.CurrentCulture.IsRussian());
        }
    
        [Fact]
        public void NavigationOpensTheRegisteredPageBoundToItsViewModel()
        {
            LaunchHome();
            var picnic = Event("Picnic at rock");
            var navigation = ViewModels.Navigation.NavigationService.Instance;
            var pushes = new (ViewModels.Navigation.IViewModel ViewModel, string Page)[]
            {
                (new ViewModels.PCL.Settings.SettingsViewModel(), "SettingsPage"),
                (new ViewModels.PCL.Demo.DemoExamplesViewModel(navigation), "DemoExamplesPage"),
                (new ViewModels.PCL.Checks.Payments.WhoPaidViewModel(picnic.Checks[0]), "WhoPaidPage"),
                (new ViewModels.PCL.Carousel.Persons.UsedProductsViewModel(picnic, picnic.Persons[0]), "UsedProductsPage"),
                (new ViewModels.PCL.Checks.Products.VoiceCommandHelpViewModel(navigation), "VoiceCommandHelpPage"),
            };
            foreach (var (viewModel, page) in pushes)
            {
                // Each push runs on the main looper; the page then shown must have the expected
                // type name and the pushed instance itself as binding context, and Back returns
                // before the next push.
                Looper.MainLooper.Post(() => navigation.PushAsync(viewModel));
                Looper.MainLooper.RunUntilQuiet();
                var shown = Xamarin.Forms.Platform.Android.FormsAppCompatActivity.VisiblePage(Xamarin.Forms.Application.Current);
                Assert.Equal((page, viewModel), (shown.GetType().Name, shown.BindingContext));
                Back();
            }
        }
    }
}
