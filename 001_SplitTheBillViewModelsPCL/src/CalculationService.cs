/*
 * Works out, for one event, what each person owes for products after each check's discount, what
 * each person paid, and the total of all checks. It first builds a table of every product's
 * discounted cost and quantity. Then, for each check, positions taken by a single person are
 * charged to that person and subtracted from the table. What is left of each product is split
 * evenly among the positions marked for all persons equally. One dictionary of person results is
 * shared by all passes and checks, and a person's result is created the first time that person
 * appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Calculated;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;
using SplitTheBill.ViewModels.PCL.Extensions;

namespace SplitTheBill.ViewModels.PCL
{
    public class CalculationService
    {
        /// <summary>
        /// Remainder of a product's discounted cost and quantity not yet charged to a single
        /// person; it starts at the full amount and shrinks as individual positions are processed.
        /// </summary>
        private class LeftProductInfo
        {
            public LeftProductInfo(double priceWithDiscount, double productQuantity)
            {
                LeftPriceWithDiscount = priceWithDiscount;
                LeftQuantity = productQuantity;
            }

            public double LeftPriceWithDiscount { get; set; }
            public double LeftQuantity { get; set; }
        }

        public ICalculatedEvent Calculate(IEvent @event)
        {
            // Built once from all checks before the loop; a product object listed in two checks
            // keeps only the entry from the later check, because the indexer overwrites.
            var productAndLeftPrice = GetProductAndLeftPriceDictionary(@event);
            var personAndResults = new Dictionary<IPerson, IPersonResult>();
            var totalSumOfAllBills = 0.0;
            foreach (var check in @event.Checks)
            {
                // Must run before the shared pass, so the even split covers only what individual
                // positions left over.
                CalculateProductDebtsForIndependentPersons(check, productAndLeftPrice, personAndResults);
                CalculateProductDebtsForShareCompany(check, productAndLeftPrice, personAndResults);
                SetSpentMoneyForPersons(check, personAndResults);
                // The check's own stored total is summed here; it is not recomputed from
                // positions.
                totalSumOfAllBills += check.TotalSumWithDiscount;
            }
            return new CalculatedEvent(personAndResults.Values, totalSumOfAllBills);
        }

        private void SetSpentMoneyForPersons(ICheck check,
            Dictionary<IPerson, IPersonResult> personAndResults)
        {
            // Only payments marked paid count, so a person who paid but took nothing still gets a
            // result with spent money and no positions.
            foreach (var personCheckPaymentInfo in check.Payments.Where(info => info.IsPaid))
            {
                var person = personCheckPaymentInfo.Person;
                IPersonResult personResult;
                if (!personAndResults.TryGetValue(person, out personResult))
                    personAndResults[person] = personResult = new PersonResult(person, 0);
                personResult.AddSpent(personCheckPaymentInfo.Paid);
            }
        }

        private void CalculateProductDebtsForShareCompany(ICheck check,
            Dictionary<IProduct, LeftProductInfo> productAndLeftPrice,
            Dictionary<IPerson, IPersonResult> personAndResults)
        {
            var checkDiscount = check.HasDiscount ? check.Discount : 0;
            // Groups equal-share positions by product; a group's size is its number of positions,
            // which is the divisor for the split.
            var sharedCompany = check.ProductPositionMap.Positions.Where(position => position.IsAllPersonsEqually).GroupBy(position => position.Product).ToArray();
            foreach (var props in sharedCompany)
            {
                var product = props.Key;
                // The indexer throws KeyNotFoundException if the position's product is not in any
                // check's product list.
                var leftProductInfo = productAndLeftPrice[product];
                var personCountInCompany = props.Count();
                // Example: 300 and 2 units left, shared by 3 positions, gives each person 100 and
                // about 0.67 units.
                var quantityPerson = leftProductInfo.LeftQuantity / personCountInCompany;
                var personPrice = leftProductInfo.LeftPriceWithDiscount / personCountInCompany;
                foreach (var productPositionInfo in props)
                {
                    var personPositionInfo = new PersonPositionInfo(product.Name, product.Price,
                        quantityPerson, checkDiscount, personPrice);
                    var person = productPositionInfo.Person;
                    if (!personAndResults.TryGetValue(person, out var personResult))
                        personAndResults[person] = personResult = new PersonResult(person, 0);
                    personResult.AddPositionInfo(personPositionInfo);
                }
            }
        }

        private void CalculateProductDebtsForIndependentPersons(ICheck check,
            Dictionary<IProduct, LeftProductInfo> productAndLeftPrice,
            Dictionary<IPerson, IPersonResult> personAndResults)
        {
            var checkDiscount = check.HasDiscount ? check.Discount : 0;
            foreach (var productPositionInfo in check.ProductPositionMap.Positions)
            {
                var product = productPositionInfo.Product;
                var person = productPositionInfo.Person;
                // Skips shared positions and positions with zero or negative quantity.
                if (IsUsedForOne(productPositionInfo))
                {
                    var priceAfterDiscount = GetPriceAfterDiscount(check, product.Price, productPositionInfo.Quantity);
                    var leftProductInfo = productAndLeftPrice[product];
                    // Subtracting here leaves the shared pass with only the unclaimed cost and
                    // quantity.
                    leftProductInfo.LeftPriceWithDiscount = leftProductInfo.LeftPriceWithDiscount - priceAfterDiscount;
                    leftProductInfo.LeftQuantity = leftProductInfo.LeftQuantity - productPositionInfo.Quantity;
                    var personPositionInfo = new PersonPositionInfo(product.Name, product.Price,
                        productPositionInfo.Quantity, checkDiscount, priceAfterDiscount);
                    if (!personAndResults.TryGetValue(person, out var personResult))
                        personAndResults[person] = personResult = new PersonResult(person, 0);
                    personResult.AddPositionInfo(personPositionInfo);
                }
            }
        }

        private static Dictionary<IProduct, LeftProductInfo> GetProductAndLeftPriceDictionary(IEvent @event)
        {
            var result = new Dictionary<IProduct, LeftProductInfo>();
            foreach (var eventCheck in @event.Checks)
            {
                foreach (var product in eventCheck.Products)
                {
                    var priceAfterDiscount = GetPriceAfterDiscount(eventCheck, product.Price, product.Quantity);
                    result[product] = new LeftProductInfo(priceAfterDiscount, product.Quantity);
                }
            }
            return result;
        }

        /// <summary>
        /// The discount is a percentage. Example: price 50, quantity 3 and discount 10 give 150 -
        /// 15 = 135; a discount over 100 is clamped to 0 rather than a negative cost.
        /// </summary>
        private static double GetPriceAfterDiscount(ICheck check, double price, double quantity)
        {
            var costOfThis = price * quantity;
            var checkDiscount = check.HasDiscount ? check.Discount : 0;
            var discountSum = costOfThis * checkDiscount / 100.0;
            costOfThis = Math.Max(0, costOfThis - discountSum);
            return costOfThis;
        }

        private static bool IsUsedForOne(IProductAndPersonPosition productAndPersonPosition)
        {
            return !productAndPersonPosition.IsAllPersonsEqually && productAndPersonPosition.Quantity > 0;
        }
    }
}
