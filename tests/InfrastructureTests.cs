/*
 * Runs the shared application context against a real SQLite file. Each test points the singleton
 * at a fresh database and builds the same two-person dinner through the services, then checks what
 * is kept after reload, what removal deletes, or which validation messages appear. Error providers
 * may update after the change that triggers them, so assertions poll with a time limit instead of
 * reading once. All tests swap the database of one static instance, which is why the assembly
 * turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Database;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.LocalizedStrings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = -1)]

namespace SplitTheBill.Tests
{
    public class InfrastructureTests
    {
        /// <summary>
        /// Every test shares this single instance and replaces its database first, so no two tests
        /// may run at once.
        /// </summary>
        private static ApplicationContext Context => ApplicationContext.Instance;

        /// <summary>
        /// A folder named by a new GUID under the temp path gives each call an empty database file
        /// that no other test uses.
        /// </summary>
        private static string NewDatabasePath()
        {
            var folder = Path.Combine(Path.GetTempPath(), "stb-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "local.db");
        }

        /// <summary>
        /// An event with two people and one bill of two products, one shared by a fixed quantity,
        /// both people paid.
        /// </summary>
        private static (Event, Check) CreateEvent()
        {
            var @event = new Event { Name = "Trip" };
            Context.EventService.Add(@event);
            var ann = new Person { Name = "Ann" };
            var bob = new Person { Name = "Bob" };
            Context.PersonService.AddPersonToEvent(@event, ann);
            Context.PersonService.AddPersonToEvent(@event, bob);
            // Totals used later: pizza 20 × 1 plus beer 5 × 4 is 40, and a discount of 10 brings
            // it to 36.
            var check = new Check { Name = "Dinner", HasDiscount = true, Discount = 10 };
            Context.CheckService.AddCheckToEvent(@event, check);
            Context.ProductService.AddProduct(@event, check, new Product { Name = "Pizza", Price = 20, Quantity = 1 });
            Context.ProductService.AddProduct(@event, check, new Product { Name = "Beer", Price = 5, Quantity = 4 });
            // Adding the products gives one position per product and person, four in all; Single
            // fails unless exactly one is Bob's beer.
            var beerOfBob = check.ProductPositionMap.Positions.Single(p => p.Product.Name == "Beer" && p.Person == bob);
            // With equal sharing off, the quantity of 3 is Bob's fixed share of the four beers;
            // later steps find this position by !IsAllPersonsEqually.
            beerOfBob.IsAllPersonsEqually = false;
            beerOfBob.Quantity = 3;
            // Two payments of 18 match the discounted 36, so the check starts without the sum
            // error.
            foreach (var payment in check.Payments)
            {
                payment.IsPaid = true;
                payment.Paid = 18;
            }
            return (@event, check);
        }

        /// <summary>
        /// Polls in 20 ms steps until the condition holds or 5000 ms of delays add up, then
        /// evaluates once more so a result arriving at the last step still counts.
        /// </summary>
        private static async Task<bool> Eventually(Func<bool> condition)
        {
            for (var waited = 0; !condition() && waited < 5000; waited += 20)
            {
                await Task.Delay(20);
            }
            return condition();
        }

        [Fact]
        public void EventIsKeptBetweenLaunchesAndDeletedWithItsRows()
        {
            var path = NewDatabasePath();
            Context.SetDatabaseForTests(new CalculatorDatabase(path));
            Context.DatabaseContext.SettingsRepository.Items.Add(new Settings());
            var (saved, dinner) = CreateEvent();
            // CreateEvent already added this check; the assert expects AddIfNeed not to store it a
            // second time.
            Context.CheckService.AddIfNeed(dinner);
            Assert.Single(Context.DatabaseContext.CheckRepository.Items);

            ActionDispatcher.Instance.Wait();
            // A second database on the same path plays the next launch, so everything asserted
            // below must come from what was stored.
            Context.SetDatabaseForTests(new CalculatorDatabase(path, true));
            var loaded = Context.DatabaseContext.EventRepository.Items.Single();

            Assert.Equal(saved.Guid, loaded.Guid);
            Assert.Equal(new[] { "Ann", "Bob" }, loaded.Persons.Select(p => p.Name).OrderBy(n => n));
            var check = loaded.Checks.Single();
            Assert.Equal(("Dinner", 10.0, 36.0), (check.Name, check.Discount, check.TotalSumWithDiscount));
            Assert.Equal(4, check.ProductPositionMap.Positions.Count);
            var beerOfBob = check.ProductPositionMap.Positions.Single(p => !p.IsAllPersonsEqually);
            Assert.Equal(3, beerOfBob.Quantity);
            // The reloaded position must refer to members of the reloaded check's products and the
            // event's persons.
            Assert.Contains(beerOfBob.Product, check.Products);
            Assert.Contains(beerOfBob.Person, loaded.Persons);
            Assert.All(check.Payments, payment => Assert.Contains(payment.Person, loaded.Persons));
            Assert.Equal(36, check.Payments.Sum(p => p.Paid));

            Context.EventService.Remove(loaded);
            ActionDispatcher.Instance.Wait();
            Context.SetDatabaseForTests(new CalculatorDatabase(path, true));
            Assert.Empty(Context.DatabaseContext.EventRepository.Items);
            // Read straight from SQLite: after the event is removed, every table holding its
            // persons, checks, products, payments and positions must be empty.
            using (var connection = new SQLite.SQLiteConnection(path))
            {
                foreach (var table in new[] { "Persons", "Checks", "Products", "PersonCheckPaymentInfos", "ProductPositionMap", "ProductAndPersonPositions" })
                {
                    Assert.Equal(0, connection.ExecuteScalar<int>($"select count(*) from {table}"));
                }
            }
        }

        [Fact]
        public async Task CheckSumRuleFollowsPaymentsAndDiscountRange()
        {
            Context.SetDatabaseForTests(new CalculatorDatabase(NewDatabasePath()));
            var (@event, check) = CreateEvent();
            var errors = Context.DataErrorInfoProvider.GetCheckError(check);
            var sumKey = check.GetErrorKey(nameof(ICheck.TotalSumWithDiscount));
            Assert.True(await Eventually(() => errors.GetErrorByKey(sumKey) == string.Empty));

            var payment = check.Payments.First();
            // Removing one of the two payments leaves 18 paid against a total of 36.
            check.RemovePayment(payment);
            Assert.True(await Eventually(() => errors.GetErrorByKey(sumKey) == Resource.Sum_of_the_check_is_different_from_the_sum_of_payment));

            check.AddPayment(payment);
            Assert.True(await Eventually(() => errors.GetErrorByKey(sumKey) == string.Empty));

            // 120 lies outside the allowed range of 0 to 100.
            check.Discount = 120;
            Assert.True(await Eventually(() => errors.GetErrorByKey(check.GetErrorKey(nameof(ICheck.Discount))) == Resource.Discrount_must_be_from_zero_to_100));
        }

        [Fact]
        public async Task QuantityRulesHoldWhenAnotherProductIsRemoved()
        {
            Context.SetDatabaseForTests(new CalculatorDatabase(NewDatabasePath()));
            var (@event, check) = CreateEvent();
            var beer = check.Products.Single(p => p.Name == "Beer");
            var errors = Context.DataErrorInfoProvider.GetProductError(check, beer);
            var quantityKey = beer.GetErrorKey(nameof(IProduct.Quantity));
            beer.Quantity = 0;
            Assert.True(await Eventually(() => errors.GetErrorByKey(quantityKey) == Resource.Quantity_must_be_greater_than_zero));

            // With the beer count cut from 4 to 2, Bob's fixed share of 3 no longer fits.
            beer.Quantity = 2;
            var sumError = Resource.The_quantity_must_be_greater_or_equal_than_a_sum_of_the_parts_of_this_positions;
            Assert.True(await Eventually(() => errors.GetErrorByKey(quantityKey) == sumError));

            var cleared = false;
            // Changed can fire several times while the pizza is removed; the flag records that the
            // quantity error was empty at one of them, and the wait then expects it to come back.
            errors.Changed += () => cleared |= errors.GetErrorByKey(quantityKey) == string.Empty;
            Context.ProductService.Remove(check, check.Products.Single(p => p.Name == "Pizza"));
            Assert.True(await Eventually(() => cleared && errors.GetErrorByKey(quantityKey) == sumError));

            // A removed position takes its error with it; a new explicit share counts at once.
            var beerOfBob = check.ProductPositionMap.Positions.Single(p => !p.IsAllPersonsEqually);
            var positionKey = beerOfBob.GetErrorKey(nameof(IProductAndPersonPosition.Quantity));
            Assert.True(await Eventually(() => errors.GetErrorByKey(positionKey) == Resource.This_quantity_cannot_exceed_the_total_quantity_of_the_product));
            check.ProductPositionMap.RemovePositions(new[] { beerOfBob });
            Assert.True(await Eventually(() => errors.GetErrorByKey(positionKey) == string.Empty && errors.GetErrorByKey(quantityKey) == string.Empty));
            // A new explicit share of 3 counts against the count of 2 as soon as it is added.
            check.ProductPositionMap.AddPosition(new ProductAndPersonPosition(beer, beerOfBob.Person, check.ProductPositionMap.Guid) { IsAllPersonsEqually = false, Quantity = 3 });
            Assert.True(await Eventually(() => errors.GetErrorByKey(quantityKey) == sumError));
        }
    }
}
