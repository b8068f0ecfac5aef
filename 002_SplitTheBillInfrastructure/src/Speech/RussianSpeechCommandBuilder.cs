/*
 * Turns a recognized Russian purchase phrase into a product name, quantity, unit price and the
 * people a cost is limited to or excludes. TryBuild resets all state, lowercases the phrase,
 * rewrites number words as digits and joins spoken decimals. ParseCommand then matches the main
 * pattern and passes the rest to the "за", "по" or share parsers, which set the price and fill
 * SharePersons. Spoken names are matched to the constructor's event people with
 * LevenshteinDistanceExtended. Results stay on the properties until the next TryBuild, and
 * ConvertedText renders them as one line.
 */
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SplitTheBill.Infrastructure.Speech
{
    public class RussianSpeechCommandBuilder : ISpeechCommandBuilder, IDisposable
    {
        /// <summary>
        /// Leading digits are the count, then a lazy product name, then an optional " за ", a bare
        /// number (a total cost) or " по " followed by the rest; the cost branch needs whitespace
        /// before the number and whitespace or the end of the phrase after it.
        /// </summary>
        private const string CountProductCostAndOtherRusPattern = "^(?<count>[\\d,\\.]*)\\s*(?<product>.+?)((\\s*((?<for>\\s+за\\s+)|(?<cost>\\s+[\\d,\\.]+(\\s+|$))|(?<by>\\s+по\\s+)\\s*))(?<end>.*))?$";
        /// <summary>
        /// Re-splits the product text on "за", "для" or "кроме" to catch share words the first
        /// pattern left inside the product; the keywords must be whole words, not parts of one.
        /// </summary>
        private const string ProductAndOtherRusPattern = "^(?<product>.+?)((((\\s*\\b(?<for>за)\\b\\s*)|(?<share_for>\\s*\\bдля\\b\\s*)|(?<except>\\s*\\bкроме\\b\\s*)))(?<end>.*))?$";
        /// <summary>
        /// The price is the run of digits, dots and commas at the start, possibly empty, and the
        /// rest is the end group. Every part is optional, so the match always succeeds. On text
        /// starting with a word the price is empty, and ParseDigitOrDefault returns its default of
        /// 1.
        /// </summary>
        private const string ByOrForPriceAndOtherRusPattern = "(?<price>[\\d\\.,]*)\\s*(?<end>.*)$";
        /// <summary>
        /// Not anchored at the start, so Match slides forward to the first "для" or "кроме". The
        /// lazy for group stops where "кроме" begins, so "для васи кроме пети" fills both groups;
        /// it always succeeds.
        /// </summary>
        private const string ForOrExceptRusPattern = "(\\s*для\\s*(?<for>.*?))?(\\s*кроме\\s*(?<except>.*))?$";
        private const string DigitsSeparator = ".";
        private readonly IEvent _event;
        private const string ExceptKey = " кроме ";
        private const string OnlyForKey = " для ";
        private readonly Regex _countProductCostAndOtherPatternRegex = new Regex(CountProductCostAndOtherRusPattern);
        private readonly Regex _productAndOtherRusPatternRegex = new Regex(ProductAndOtherRusPattern);
        private readonly Regex _byOrForPriceAndOtherRusPatternRegex = new Regex(ByOrForPriceAndOtherRusPattern);
        private readonly Regex _forOrExceptRusPatternRegex = new Regex(ForOrExceptRusPattern);

        /// <summary>
        /// Filled only by the share parser; ResetBuilder clears this same list object on every
        /// TryBuild, so a caller holding a reference sees it emptied.
        /// </summary>
        public List<IPerson> SharePersons { get; set; } = new List<IPerson>();

        /// <summary>
        /// Removed only when it is the first word of the product, e.g. "литров молока" becomes
        /// "молока".
        /// </summary>
        private readonly HashSet<string> _rusWordsToRemoveFromProductName = new HashSet<string>
        {
            "штук","штучек","литров","кусков","кусочков","килограмм","килограммов","грамм","граммов"
        };

        /// <summary>
        /// Looked up per space-separated token of the lowercased phrase; a hit is written back in
        /// invariant culture, so "полторы" becomes "1.5" and "две" becomes "2".
        /// </summary>
        private Dictionary<string, double> _rusWordXdigits = new Dictionary<string, double>{
            {"ноль", 0},{"нуль",0},{"нули",0},{"ноли",0},{"нолям",0},{"нулям",0},{"один",1},{"одна",1},{"одно",1},{"одну",1},
            {"полтора",1.5},{"полторы",1.5},{"половина",.5},{"половиною",.5},{"половиной",.5},{"с половиною",.5},{"с половиной",.5},
            {"два",2},{"две",2},{"двух",2},{"двоих",2},{"три",3},{"троих",3},{"трех",3},
            {"трёх",3},{"четыре",4},{"четверых",4},{"четверым",4},{"четырех",4},{"четырёх",4},
            {"пять",5},{"пяти",5},{"пятерых",5},{"шесть",6},{"шести",6},{"шестерых",6},{"семь",7},{"семи",7},
            {"семирых",7},{"восемь",8},{"восьми",8},{"восьмерых",8},{"девять",9},{"девяти",9},{"девятирым",9},{"девятирых",9},{"десять",10},
            {"десяти",10},{"десятирых",10},{"десятирым",10}
        };

        public RussianSpeechCommandBuilder(IEvent @event)
        {
            _event = @event;
        }

        public string ProductName { get; set; }
        public double Quantity { get; set; }
        public double ProductPrice { get; set; }

        /// <summary>
        /// Computed on each read, so it follows later changes to price or quantity; "3 хлеба по 20"
        /// gives 3 × 20 = 60.
        /// </summary>
        public double TotalSum => ProductPrice * Quantity;
        public ShareType ShareType { get; set; }

        /// <summary>
        /// N2 uses the current culture; under an English culture, quantity 2 and price 50 read
        /// "молоко 2.00 x 50.00 в сумме: 100.00", followed by any share text.
        /// </summary>
        public string ConvertedText
            => $"{ProductName} {Quantity:N2} x {ProductPrice:N2} в сумме: {TotalSum:N2}{GetShareRusText()}";

        /// <summary>
        /// The keys carry their own spaces, so the result starts with a space, then names joined by
        /// ", "; ForAll and unknown values add nothing.
        /// </summary>
        private string GetShareRusText()
        {
            switch (ShareType)
            {
                case ShareType.ForAll:
                    return string.Empty;
                case ShareType.Except:
                    return $"{ExceptKey}{string.Join(", ", SharePersons.Select(person => person.Name))}";
                case ShareType.OnlyFor:
                    return $"{OnlyForKey}{string.Join(", ", SharePersons.Select(person => person.Name))}";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// State is reset before the empty check, so a null or empty phrase leaves an empty name,
        /// zero quantity and price, and ForAll.
        /// </summary>
        public void TryBuild(string command)
        {
            ResetBuilder();
            if (string.IsNullOrEmpty(command)) return;
            // A colon is read as a decimal point like a dot; lowercasing is needed because the
            // patterns and dictionary keys are lowercase and matched case-sensitively.
            command = command.Replace(':', '.').ToLower();
            ParseRussianCommand(command);
        }

        private void ParseRussianCommand(string command)
        {
            // Number words must become digits first, since the count, cost and price groups accept
            // only digits, dots and commas.
            command = ReplaceRusWordsToDigits(command);
            ParseCommand(command);
        }

        private void ParseCommand(string command)
        {
            // For "2 молока за 100": count "2", product "молока", for " за ", end "100". For "хлеб
            // 50": count empty, product "хлеб", cost " 50".
            var match = _countProductCostAndOtherPatternRegex.Match(command);
            if (!match.Success) return;
            var countText = match.Groups["count"];
            var productGroup = match.Groups["product"];
            var forText = match.Groups["for"];
            var costText = match.Groups["cost"];
            var buyText = match.Groups["by"];
            var endGroup = match.Groups["end"];

            ProductName = TryGetProductName(productGroup, out var endTextformProductSearch);
            ProductName = TrySimplifyProductName(ProductName);
            // Without a leading number the quantity is 1; an explicit "0" gives quantity 0, which
            // a spoken cost turns into 1, as "за" does, so the division below is never by zero.
            Quantity = ParseDigitOrDefault(countText, 1);
            // With no cost, "за" or "по" amount the unit price stays 1, so "5 хлеба" totals 5.
            ProductPrice = 1;
            // The end group succeeds only when a keyword or cost was found. Otherwise the tail
            // TryGetProductName cut off the product, such as " для васи", is used.
            var endText = endGroup.Success ? endGroup.Value : endTextformProductSearch;

            // A bare number is the total, spread over the quantity: "3 хлеба 90" gives 90 / 3 = 30
            // per unit.
            if (costText.Success)
            {
                var cost = ParseDigitOrDefault(costText, 0);
                if (Quantity.IsZero()) Quantity = 1;
                ProductPrice = cost / Quantity;
            }
            // Cost, "за" and "по" are alternatives in the pattern, so at most one applies; text
            // after a cost goes straight to the share parser.
            if (!string.IsNullOrEmpty(endText))
            {
                if (forText.Success)
                {
                    TryParseFirstForPart(endText);
                    return;
                }

                if (buyText.Success)
                {
                    TryParseFirstByPart(endText);
                    return;
                }
                TryParseSharedPeoplePart(endText);
            }
        }

        private string TrySimplifyProductName(string productName)
        {
            var firstWord = productName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            if (firstWord != null && _rusWordsToRemoveFromProductName.Contains(firstWord))
            {
                return productName.Replace(firstWord, string.Empty).TrimStart();
            }

            return productName;
        }

        /// <summary>
        /// "хлеб для васи" matches no keyword in the first pattern, so it all arrives here; this
        /// returns "хлеб" and hands back " для васи", keyword included, through endText.
        /// </summary>
        private string TryGetProductName(Group productGroup, out string endText)
        {
            endText = string.Empty;
            var text = GetTextOrDefault(productGroup);
            var match = _productAndOtherRusPatternRegex.Match(text);
            if (match.Success)
            {
                var product = GetTextOrDefault(match.Groups["product"]);
                if (!string.IsNullOrEmpty(product) && text.Length > product.Length)
                {
                    endText = text.Substring(product.Length);
                }
                return product;
            }
            return text;
        }

        /// <summary>
        /// "по" sets the unit price as spoken: "3 хлеба по 20" keeps Quantity 3 and sets
        /// ProductPrice 20. Text after the digits, such as "кроме пети", goes on to the share
        /// parser.
        /// </summary>
        private void TryParseFirstByPart(string endText)
        {
            var priceMatch = _byOrForPriceAndOtherRusPatternRegex.Match(endText);
            if (priceMatch.Success)
            {
                var priceText = priceMatch.Groups["price"];
                var endPriceText = priceMatch.Groups["end"];
                ProductPrice = ParseDigitOrDefault(priceText);
                endText = GetTextOrDefault(endPriceText);
            }
            TryParseSharedPeoplePart(endText);
        }

        /// <summary>
        /// Words of two characters or fewer are dropped before name matching, so joining words like
        /// "и" never match a person. If both keywords appear, "кроме" wins and only the excluded
        /// names are kept. With neither keyword, ShareType stays ForAll.
        /// </summary>
        private void TryParseSharedPeoplePart(string endText)
        {
            var sharedMatch = _forOrExceptRusPatternRegex.Match(endText);
            if (sharedMatch.Success)
            {
                var forText = sharedMatch.Groups["for"];
                var exceptText = sharedMatch.Groups["except"];
                var @forGroupText = GetTextOrDefault(forText);
                var exceptGroupText = GetTextOrDefault(exceptText);
                if (!string.IsNullOrEmpty(exceptGroupText))
                {
                    var exceptPersonsToSelect = exceptGroupText
                        .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s)
                        .Where(s => s.Length > 2)
                        .ToArray();
                    var exceptPersons = GetAvailablePersons(exceptPersonsToSelect);
                    SharePersons.AddRange(exceptPersons);
                    ShareType = ShareType.Except;
                }
                else
                if (!string.IsNullOrEmpty(@forGroupText))
                {
                    var forPersonsToSelect = @forGroupText
                        .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s)
                        .Where(s => s.Length > 2)
                        .ToArray();
                    var forPersons = GetAvailablePersons(forPersonsToSelect);
                    SharePersons.AddRange(forPersons);
                    ShareType = ShareType.OnlyFor;
                }
            }
        }

        /// <summary>
        /// "за" is the total paid, spread over the quantity: "2 молока за 100" gives 100 / 2 = 50.
        /// </summary>
        private void TryParseFirstForPart(string endText)
        {
            var priceMatch = _byOrForPriceAndOtherRusPatternRegex.Match(endText);
            if (priceMatch.Success)
            {
                var priceText = priceMatch.Groups["price"];
                var endPriceText = priceMatch.Groups["end"];
                var payed = ParseDigitOrDefault(priceText);
                if (Quantity.IsZero()) Quantity = 1;
                ProductPrice = payed / Quantity;
                endText = GetTextOrDefault(endPriceText);
            }
            TryParseSharedPeoplePart(endText);
        }

        private static string GetTextOrDefault(Group matched, string defaultValue = "")
        {
            if (!matched.Success) return defaultValue;
            if (string.IsNullOrEmpty(matched.Value)) return defaultValue;
            return matched.Value.Trim();
        }

        private static double ParseDigitOrDefault(Group countText, double defaultValue = 1)
        {
            if (!countText.Success) return defaultValue;
            // Only digits, a dot and surrounding spaces are accepted; a sign, thousands separator
            // or comma fails and the default is returned.
            if (Double.TryParse(countText.Value.Trim(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture,
                out var result))
                return result;

            return defaultValue;
        }

        /// <summary>
        /// Pairs every spoken word with every event person, keeps each word's closest person, and
        /// the set removes repeated people, so fewer people than words may come back.
        /// </summary>
        private IEnumerable<IPerson> GetAvailablePersons(string[] persons)
        {
            // OrderBy is stable and pairs are built in _event.Persons order, so on equal distance
            // a word goes to the person listed first.
            return new HashSet<IPerson>(
                _event.Persons.SelectMany(eventPerson =>
                        persons.Select(person =>
                                new
                                {
                                    person,
                                    eventPerson,
                                    distance = person.LevenshteinDistanceExtended(eventPerson.Name)
                                }))
                    .Where(arg => arg.distance < 1000)
                    .OrderBy(arg => arg.distance)
                    .GroupBy(arg => arg.person)
                    .Select(group => group.First())
                    .ToArray()
                    .Select(arg => arg.eventPerson));
        }

        private void ResetBuilder()
        {
            ProductName = "";
            Quantity = 0;
            ProductPrice = 0;
            ShareType = ShareType.ForAll;
            SharePersons.Clear();
        }

        private string ReplaceRusWordsToDigits(string command)
        {
            // Each dot becomes a spaced word so that, after the split and join, it sits between
            // single spaces; the last replacement below restores it. "1 . 5" becomes "1 точка 5"
            // and then "1.5".
            command = command.Replace(DigitsSeparator, " точка ");
            var splitted = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToArray();
            for (var i = 0; i < splitted.Length; i++)
            {
                var item = splitted[i];
                if (_rusWordXdigits.TryGetValue(item, out var d))
                    splitted[i] = d.ToString(CultureInfo.InvariantCulture);
            }

            var join = string.Join(" ", splitted);
            var sumPart = join;
            var shareParts = string.Empty;
            // The tail from " кроме ", or failing that " для ", is kept apart so the decimal joins
            // below leave names alone; with both present the split is at " кроме ".
            var indexOfExcept = join.IndexOf(ExceptKey, StringComparison.InvariantCultureIgnoreCase);
            if (indexOfExcept != -1)
            {
                sumPart = join.Substring(0, indexOfExcept);
                shareParts = join.Substring(indexOfExcept);
            }
            else
            {
                var indexOfOnlyFor = join.IndexOf(OnlyForKey, StringComparison.InvariantCultureIgnoreCase);
                if (indexOfOnlyFor != -1)
                {
                    sumPart = join.Substring(0, indexOfOnlyFor);
                    shareParts = join.Substring(indexOfOnlyFor);
                }
            }

            // " с 0." and " и 0." must come before " и ": "1 с 0.5" and "2 и 0.5" become "1.5" and
            // "2.5", whereas replacing " и " first gives "2.0.5". "2 и 5" becomes "2.5".
            sumPart = sumPart.Replace(" с 0.", DigitsSeparator);
            sumPart = sumPart.Replace(" и 0.", DigitsSeparator);
            sumPart = sumPart.Replace(" и ", DigitsSeparator);
            sumPart = sumPart.Replace(" точка ", DigitsSeparator);
            return sumPart + shareParts;
        }

        /// <summary>
        /// Nothing is released; the builder holds only managed objects.
        /// </summary>
        public void Dispose() { }
    }
}
