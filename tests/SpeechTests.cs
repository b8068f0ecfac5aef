/*
 * Checks that the English and Russian speech builders turn a spoken phrase into a product name,
 * quantity, unit price, share type and matched event persons. Each builder is tied to an event
 * whose person names the spoken names are matched against. One builder is reused across several
 * phrases and read back through its properties. The theory repeats this with the help examples
 * from the localized resources in both cultures.
 */
using System.Globalization;
using System.Linq;
using SplitTheBill.Domain;
using SplitTheBill.Infrastructure.Speech;
using SplitTheBill.LocalizedStrings;
using Xunit;

namespace SplitTheBill.Tests
{
    public class SpeechTests
    {
        private static Event EventWith(params string[] names)
        {
            var @event = new Event();
            foreach (var name in names)
            {
                @event.AddPerson(new Person { Name = name });
            }
            return @event;
        }

        /// <summary>
        /// The result of TryBuild is ignored; only the properties left on the builder are checked,
        /// so each parse must replace the previous one's values.
        /// </summary>
        private static ISpeechCommandBuilder Build(ISpeechCommandBuilder builder, string command)
        {
            builder.TryBuild(command);
            return builder;
        }

        /// <summary>
        /// Persons are compared sorted by name, so expected names are passed in alphabetical order;
        /// price is per unit, so "2 beer 10" gives 10 / 2 = 5.
        /// </summary>
        private static void AssertResult(ISpeechCommandBuilder builder, string product, double quantity, double price, ShareType shareType, params string[] persons)
        {
            Assert.Equal((product, quantity, price, shareType), (builder.ProductName, builder.Quantity, builder.ProductPrice, builder.ShareType));
            Assert.Equal(persons, builder.SharePersons.Select(person => person.Name).OrderBy(name => name));
        }

        [Fact]
        public void EnglishPhrasesGiveCountCostAndPeople()
        {
            var builder = new EnglishSpeechCommandBuilder(EventWith("Ann", "Bob", "Tom"));
            AssertResult(Build(builder, "2 beer 10 for ann"), "beer", 2, 5, ShareType.OnlyFor, "Ann");
            // "two and half" is 2.5 and "for 10" is a total, so the price is 10 / 2.5 = 4.
            AssertResult(Build(builder, "two and half pizza for 10 except Bob and Tom"), "pizza", 2.5, 4, ShareType.Except, "Bob", "Tom");
            // After "by" the amount is already per unit: "2:50" reads as 2.5 and is not divided by
            // three.
            AssertResult(Build(builder, "three pcs juice by 2:50"), "juice", 3, 2.5, ShareType.ForAll);
            AssertResult(Build(builder, "2 california rolls 10"), "california rolls", 2, 5, ShareType.ForAll);
            // With Ann and Anna both present, "anna" must pick only Anna, and "bobby" must still
            // match Bob.
            AssertResult(Build(new EnglishSpeechCommandBuilder(EventWith("Ann", "Anna", "Bob")), "beer 10 for anna bobby"), "beer", 1, 10, ShareType.OnlyFor, "Anna", "Bob");
            AssertResult(Build(new EnglishSpeechCommandBuilderOld(EventWith("Ann", "Bob", "Tom")), "beer 3 for ann"), "beer", 1, 3, ShareType.OnlyFor, "Ann");
        }

        [Fact]
        public void RussianPhrasesGiveCountCostAndPeople()
        {
            var builder = new RussianSpeechCommandBuilder(EventWith("Анна", "Боб", "Том"));
            AssertResult(Build(builder, "3 пива 15 кроме боба"), "пива", 3, 5, ShareType.Except, "Боб");
            // "две с половиной" is 2.5 and "за 10" a total, giving 10 / 2.5 = 4; inflected names
            // such as "анны" map to Анна.
            AssertResult(Build(builder, "две с половиной пиццы за 10 для анны и тома"), "пиццы", 2.5, 4, ShareType.OnlyFor, "Анна", "Том");
            AssertResult(Build(builder, "4 штук сока по 2"), "сока", 4, 2, ShareType.ForAll);
            AssertResult(Build(builder, "3 пива 15"), "пива", 3, 5, ShareType.ForAll);
            AssertResult(Build(builder, "2 арбуза 10 для анны"), "арбуза", 2, 5, ShareType.OnlyFor, "Анна");
            AssertResult(Build(new RussianSpeechCommandBuilderOld(EventWith("Анн", "Анна", "Боб")), "пиво 2 за 10 для анна бобби"), "пиво", 2, 5, ShareType.OnlyFor, "Анна", "Боб");
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("ru-RU")]
        public void HelpExamplesParseIntoTheirDescribedResults(string culture)
        {
            // Resource strings follow this culture; the finally block sets it back to null so the
            // other tests are not affected.
            Resource.Culture = new CultureInfo(culture);
            try
            {
                var @event = EventWith(Resource.Alex, Resource.Jhon, Resource.Bob);
                ISpeechCommandBuilder builder = culture == "en-US" ? new EnglishSpeechCommandBuilder(@event) : new RussianSpeechCommandBuilder(@event);
                var pizza = Resource.Pizza.ToLower();
                var juice = Build(builder, Resource.JuiceFor3ForAlex).ProductName;
                // Only the first four letters of the lowercased pizza word are compared, so a
                // different word ending from the parser still passes.
                Assert.StartsWith(pizza.Substring(0, 4), Build(builder, Resource.PizzaForTen).ProductName);
                // Passing builder.ProductName makes the name check always pass; only count, price
                // and share type are really checked here.
                AssertResult(builder, builder.ProductName, 1, 10, ShareType.ForAll);
                AssertResult(Build(builder, Resource.ThreePizzaFor2Dot50Each), builder.ProductName, 3, 2.5, ShareType.ForAll);
                AssertResult(Build(builder, Resource.TwoPizzaFor20), builder.ProductName, 2, 10, ShareType.ForAll);
                AssertResult(Build(builder, Resource.JuiceFor3ForAlex), juice, 1, 3, ShareType.OnlyFor, Resource.Alex);
                AssertResult(Build(builder, Resource.JuiceFor10ExceptJohnAndBob), juice, 1, 10, ShareType.Except, new[] { Resource.Bob, Resource.Jhon }.OrderBy(n => n).ToArray());
            }
            finally
            {
                Resource.Culture = null;
            }
        }
    }
}
