/*
 * Builds the four demo examples. Each is a named DemoViewModel whose factory creates a
 * DemoEditProductViewModel with a description, a product and three people's positions. Every
 * property is computed, so each read creates new objects and runs the factory once for Instance.
 * The quantities and prices are display data only; no split is calculated here.
 */
using SplitTheBill.Domain;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public class DemoViewModels
    {
        /// <summary>
        /// A taxi with price 20 and quantity 1, where all three people share equally.
        /// </summary>
        public static IDemoViewModel OneProductForAllPersonsViewModel => new DemoViewModel(
            Resource.ShareProductForEveryone,
            () =>
            {
                var vm = new DemoEditProductViewModel(
                    Resource.TheySharedTheTaxiBill,
                    new Product() { Name = Resource.Taxi, Quantity = 1, Price = 20 },
                    new[]
                    {
                        new DemoPersonPositionViewModel(Resource.Alex, Resource.Taxi) { IsSharingEqually = true },
                        new DemoPersonPositionViewModel(Resource.Jhon, Resource.Taxi) { IsSharingEqually = true },
                        new DemoPersonPositionViewModel(Resource.Bob, Resource.Taxi) { IsSharingEqually = true }
                    })
                {
                    // Sets the page-level sharing flag as well as each person's flag.
                    IsSharingEqually = true
                };
                return vm;
            });

        /// <summary>
        /// Nuts costing 5: only Bob shares equally, the other two take 0, so one person pays the
        /// whole 5.
        /// </summary>
        public static IDemoViewModel OneManUseProductViewModel => new DemoViewModel(
            Resource.ProductForOneMan,
            () => new DemoEditProductViewModel(
                Resource.BobBoughtNuts,
                new Product() { Name = Resource.Nuts, Quantity = 1, Price = 5 },
                new[]
                {
                    new DemoPersonPositionViewModel(Resource.Alex, Resource.Nuts) { Quantity = 0, IsSharingEqually = false },
                    new DemoPersonPositionViewModel(Resource.Jhon, Resource.Nuts) { Quantity = 0, IsSharingEqually = false },
                    new DemoPersonPositionViewModel(Resource.Bob, Resource.Nuts) { IsSharingEqually = true }
                }));

        /// <summary>
        /// A pizza with price 100 and quantity 1. Alex takes 0.2 and does not share equally, while
        /// Jhon and Bob keep the defaults of quantity 0 and equal sharing.
        /// </summary>
        public static IDemoViewModel PizzaEditProductViewModel => new DemoViewModel(
            Resource.PizzaAndThreeMen,
            () => new DemoEditProductViewModel(
                Resource.PizzaAndTenPieces,
                new Product() { Name = Resource.Pizza, Quantity = 1, Price = 100 },
                new[]
                {
                    new DemoPersonPositionViewModel(Resource.Alex, Resource.Pizza) { Quantity = 0.2, IsSharingEqually = false },
                    new DemoPersonPositionViewModel(Resource.Jhon, Resource.Pizza),
                    new DemoPersonPositionViewModel(Resource.Bob, Resource.Pizza)
                }));

        /// <summary>
        /// Beer with quantity 7 and price 100. Alex takes 1 without sharing equally, while Jhon and
        /// Bob keep the defaults of quantity 0 and equal sharing.
        /// </summary>
        public static IDemoViewModel BeerEditProductViewModel => new DemoViewModel(
            Resource.BeerAndThreeMan,
            () => new DemoEditProductViewModel(
                Resource.SevenBottles,
                new Product() { Name = Resource.Beer, Quantity = 7, Price = 100 },
                new[]
                {
                    new DemoPersonPositionViewModel(Resource.Alex, Resource.Beer) { Quantity = 1, IsSharingEqually = false },
                    new DemoPersonPositionViewModel(Resource.Jhon, Resource.Beer),
                    new DemoPersonPositionViewModel(Resource.Bob, Resource.Beer)
                }));
    }
}
