/*
 * Checks domain calculations without the app: the debt map built from per-person results, and a
 * bill's total with and without its discount.
 */
using System.Linq;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Calculated;
using Xunit;

namespace SplitTheBill.Tests
{
    public class DomainTests
    {
        [Fact]
        public void TransfersSettleEveryDebt()
        {
            var ann = new Person { Name = "Ann" };
            var bob = new Person { Name = "Bob" };
            var tom = new Person { Name = "Tom" };
            // Ann paid 90 of a bill worth 90 after its discount; Bob used 50 of it, Tom 30.
            var annResult = new PersonResult(ann, 90);
            annResult.AddPositionInfo(new PersonPositionInfo("Pizza", 10, 1, 10, 10));
            var bobResult = new PersonResult(bob, 0);
            bobResult.AddPositionInfo(new PersonPositionInfo("Beer", 25, 2, 0, 50));
            var tomResult = new PersonResult(tom, 0);
            tomResult.AddPositionInfo(new PersonPositionInfo("Taxi", 30, 1, 0, 30));

            var map = new DebtMapProvider(new CalculatedEvent(new[] { annResult, bobResult, tomResult }, 90)).GetDebtMap();

            // Bob and Tom each pay Ann what they used, 50 and 30, so transfers total 80, while
            // expenses stay at the full 90.
            Assert.Equal(new[] { (bob, ann, 50.0), (tom, ann, 30.0) },
                map.DebtMapItems.Select(item => ((Person)item.FromPerson, (Person)item.ToPerson, item.Sum)));
            Assert.Equal(80, map.TotalTransferSum);
            Assert.Equal(90, map.TotalExpensesSumForAllPersons);
        }

        [Fact]
        public void DiscountAppliesOnlyWhileItIsOn()
        {
            var check = new Check();
            check.AddProduct(new Product { Price = 50, Quantity = 4 });
            // The discount is a percentage that counts only once HasDiscount is set: 50 × 4 = 200,
            // and 15 percent off gives 200 − 30 = 170.
            check.Discount = 15;
            Assert.Equal(200, check.TotalSumWithDiscount);
            check.HasDiscount = true;
            Assert.Equal(170, check.TotalSumWithDiscount);
        }
    }
}
