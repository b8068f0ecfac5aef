/*
 * Sets the culture used for localized strings and seeds a demo event with three persons, one check
 * with two paid payments, and two products. CreateDemoEvents builds the first event, then calls
 * Wait on the action dispatcher before returning.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill
{
    using System.Globalization;
    using Domain;
    using Infrastructure;
    using LocalizedStrings;
    using Resource = LocalizedStrings.Resource;

    public partial class App : Application
    {
        /// <summary>
        /// Product names in the demo data come from Resource.Beer and Resource.Pizza, so they are
        /// read in whichever culture was set when they are created.
        /// </summary>
        private void CheckCultureInfo()
        {
            Resource.Culture = CultureInfo.CurrentCulture; // set culture for localized strings
        }

        private class Demos
        {
            public static void CreateDemoEvents()
            {
                CreateDemoEvent1();
                ActionDispatcher.Instance.Wait();
            }

            private static void CreateDemoEvent1()
            {
                var event1 = new Event()
                {
                    Name = "Picnic at rock",
                    Date = new DateTime(2018, 11, 20)
                };
                ApplicationContext.Instance.EventService.Add(event1);
                AddDemoPersons(event1);

                // AddDemoPersons has already run, so the check is added to an event that has its
                // persons. The next lines then need PaymentsList to hold at least two entries. The
                // paid amounts total 40 + 10 = 50.
                var check = new Check() { Name = "Bill" };

                ApplicationContext.Instance.CheckService.AddCheckToEvent(event1, check);
                check.PaymentsList[0].IsPaid = true;
                check.PaymentsList[0].Paid = 40;
                check.PaymentsList[1].IsPaid = true;
                check.PaymentsList[1].Paid = 10;

                // Beer costs 8 × 5 = 40 and pizza 1 × 10 = 10, so the products also total 50,
                // matching the paid amounts.
                var product = new Product()
                {
                    Name = Resource.Beer,
                    Quantity = 8,
                    Price = 5,
                    IsSharingEqually = true
                };

                ApplicationContext.Instance.ProductService.AddProduct(event1, check, product);
                // These changes come after AddProduct, so they alter the product and the first
                // position it already registered, and Positions[0] must exist by then.
                product.IsSharingEqually = false;
                check.ProductPositionMap.Positions[0].Quantity = 2;
                check.ProductPositionMap.Positions[0].IsAllPersonsEqually = false;

                var product2 = new Product()
                {
                    Name = Resource.Pizza,
                    Quantity = 1,
                    Price = 10,
                    IsSharingEqually = true
                };

                ApplicationContext.Instance.ProductService.AddProduct(event1, check, product2);
            }

            private static void CreateDemoEvent2()
            {
                var event1 = new Event()
                {
                    Name = "Vacation trip",
                    Date = new DateTime(2018, 11, 25)
                };
                ApplicationContext.Instance.EventService.Add(event1);
            }

            private static void CreateDemoEvent3()
            {
                var event1 = new Event()
                {
                    Name = "B-B-Q on the beach",
                    Date = new DateTime(2018, 12, 1)
                };
                ApplicationContext.Instance.EventService.Add(event1);
            }
            
            private static void AddDemoPersons(Event event1)
            {
                ApplicationContext.Instance.PersonService.AddPersonToEvent(event1, new Person() { Name = "Alex" });
                ApplicationContext.Instance.PersonService.AddPersonToEvent(event1, new Person() { Name = "Bob" });
                ApplicationContext.Instance.PersonService.AddPersonToEvent(event1, new Person() { Name = "Jhon" });
            }
        }
    }
}
