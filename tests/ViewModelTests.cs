/*
 * Drives view models of the Xamarin.Forms app on an initialized Forms runtime, and the calculation
 * and debt services on an event built by hand. The constructor, which xUnit runs before every
 * test, sets up Forms, a fresh database, the scripted dialog service and an application whose main
 * page is a navigation page, so pushes and pops have a stack to act on. Work posted to the main
 * looper is drained after each UI action, before anything is asserted.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Calculated;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Database;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL;
using SplitTheBill.ViewModels.PCL.Wizard;
using Xamarin.Forms;
using Xunit;

namespace SplitTheBill.Tests
{
    public class ViewModelTests
    {
        /// <summary>
        /// Returns the answer the test set: the two-button form gives true only for Yes, and the
        /// three-button form passes the answer through.
        /// </summary>
        private class AnsweringDialogService : IAlertDialogService
        {
            public AlertDialogResult Answer { get; set; }

            public Task<bool> ShowDialogAsync(string title, string message, string yesText, string noText)
            {
                return Task.FromResult(Answer == AlertDialogResult.Yes);
            }

            public Task<AlertDialogResult> ShowDialogAsync(string title, string message, string yesText, string noText, string cancelText)
            {
                return Task.FromResult(Answer);
            }
        }

        private readonly AnsweringDialogService _dialogs = new AnsweringDialogService();

        public ViewModelTests()
        {
            Forms.Init(new global::Android.Content.Context(), null);
            var folder = Path.Combine(Path.GetTempPath(), "stb-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            ApplicationContext.Instance.SetDatabaseForTests(new CalculatorDatabase(Path.Combine(folder, "local.db")));
            ApplicationContext.Initialize(_dialogs);
            // The Application constructor makes this instance Application.Current, which the tests
            // read for MainPage.
            new Application { MainPage = new NavigationPage(new ContentPage()) };
        }

        /// <summary>
        /// Running the main looper with RunUntilQuiet after the action lets posted navigation and
        /// dialog work finish before the asserts.
        /// </summary>
        private static void Run(Action action)
        {
            action();
            Looper.MainLooper.RunUntilQuiet();
        }

        /// <summary>
        /// Yes must save and close, No must discard and close, and Cancel must do neither; closed
        /// means the stack is back to the root page alone.
        /// </summary>
        [Theory]
        [InlineData(AlertDialogResult.Yes, true, false, true)]
        [InlineData(AlertDialogResult.No, false, true, true)]
        [InlineData(AlertDialogResult.Cancel, false, false, false)]
        public void ClosePromptSavesDiscardsOrKeepsThePage(AlertDialogResult answer, bool saved, bool discarded, bool closed)
        {
            var @event = new Event();
            ApplicationContext.Instance.PersonService.AddPersonToEvent(@event, new Person());
            var isSaved = false;
            var isDiscarded = false;
            var viewModel = new AddPeopleStepViewModel(@event, NavigationService.Instance);
            viewModel.OnSave(() => isSaved = true).OnDiscardChanges(() => isDiscarded = true);
            // A second page is pushed so that closing can pop it, taking the stack count from 2 to
            // 1.
            Run(() => Application.Current.MainPage.Navigation.PushAsync(new ContentPage()));
            _dialogs.Answer = answer;

            Run(() => viewModel.CloseCommand.Execute(null));

            Assert.Equal((saved, discarded, closed), (isSaved, isDiscarded, Application.Current.MainPage.Navigation.NavigationStack.Count == 1));
            // Closing the page afterwards saves unless changes were discarded: for Cancel isSaved
            // turns true here, for No it stays false.
            viewModel.OnClosePage();
            Assert.Equal(!discarded, isSaved);
        }

        [Fact]
        public void WizardNextNeedsAPersonThenABillWithATotal()
        {
            var @event = new Event();
            var people = new AddPeopleStepViewModel(@event, NavigationService.Instance);
            // Next stays disabled until the event has a person; the bills step likewise waits for
            // a check with a product.
            Assert.False(people.NextCommand.CanExecute(null));
            Run(() => people.AddPersonCommand.Execute(null));
            Assert.True(people.NextCommand.CanExecute(null));

            var bills = new AddChecksStepViewModel(@event, NavigationService.Instance);
            var check = new Check();
            ApplicationContext.Instance.CheckService.AddCheckToEvent(@event, check);
            Assert.False(bills.NextCommand.CanExecute(null));
            ApplicationContext.Instance.ProductService.AddProduct(@event, check, new Product { Price = 3, Quantity = 1 });
            Assert.True(bills.NextCommand.CanExecute(null));
        }

        [Fact]
        public void CalculationSharesWithDiscountAndFixedQuantity()
        {
            var @event = new Event();
            var ann = new Person { Name = "Ann" };
            var bob = new Person { Name = "Bob" };
            var tom = new Person { Name = "Tom" };
            var check = new Check { HasDiscount = true, Discount = 10 };
            @event.AddCheck(check);
            var pizza = new Product { Name = "Pizza", Price = 30, Quantity = 1 };
            // Ann takes a fixed 2 of the 3 beers, Bob and Tom share the rest, and all three share
            // the pizza. Total: 30 + 3 × 10 = 60, less 10 percent is 54; Ann pays (10 + 20) × 0.9
            // = 27, Bob and Tom (10 + 5) × 0.9 = 13.5 each.
            var beer = new Product { Name = "Beer", Price = 10, Quantity = 3 };
            foreach (var person in new[] { ann, bob, tom })
            {
                @event.AddPerson(person);
                // Only Ann pays, the full 54, so both others owe her.
                check.AddPayment(new PersonCheckPaymentInfo(person, check) { IsPaid = person == ann, Paid = person == ann ? 54 : 0 });
                foreach (var product in new[] { pizza, beer })
                {
                    check.ProductPositionMap.AddPosition(new ProductAndPersonPosition(product, person, check.ProductPositionMap.Guid)
                    {
                        IsAllPersonsEqually = !(person == ann && product == beer),
                        Quantity = person == ann && product == beer ? 2 : 0
                    });
                }
            }
            check.AddProduct(pizza);
            check.AddProduct(beer);

            var result = new CalculationService().Calculate(@event);

            Assert.Equal(54, result.TotalChecksSumWithDiscount, 6);
            Assert.Equal(new[] { ("Ann", 27.0), ("Bob", 13.5), ("Tom", 13.5) },
                result.Persons.OrderBy(p => p.Name).Select(p => (p.Name, Math.Round(p.TotalSum, 6))));
            // Each debtor sends Ann exactly their share, 13.5, one transfer each.
            var transfers = new DebtMapProvider(result).GetDebtMap().DebtMapItems;
            Assert.Equal(new[] { ("Bob", "Ann", 13.5), ("Tom", "Ann", 13.5) },
                transfers.Select(t => (t.FromPerson.Name, t.ToPerson.Name, Math.Round(t.Sum, 6))).OrderBy(t => t.Item1));
        }
    
        [Fact]
        public void NutsDemoGivesTheNutsToBobAsItsDescriptionSays()
        {
            var demo = (ViewModels.PCL.Demo.DemoEditProductViewModel)ViewModels.PCL.Demo.DemoViewModels.OneManUseProductViewModel.Edit();
            Assert.Equal(LocalizedStrings.Resource.BobBoughtNuts, demo.DemoDescription);
            // Only Bob may hold a share of the nuts, equal or by a positive quantity, as the
            // description states.
            Assert.Equal(new[] { LocalizedStrings.Resource.Bob }, demo.PositionPersons.Where(p => p.IsSharingEqually || p.Quantity > 0).Select(p => p.PersonName));
        }
    }
}
