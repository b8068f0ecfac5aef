/*
 * Turns a spoken or typed English bill line into a product name, a quantity, a unit price and a
 * share rule naming persons of the event. TryBuild clears the previous result and normalises the
 * text. It turns number words and spoken decimals into digits, then a chain of regexes splits out
 * the count, the product, the cost and a trailing for, by or except clause. The parsed values stay
 * in the public properties until the next TryBuild, and ConvertedText renders them back as a
 * readable line. Names after for or except are matched against the persons of the event given to
 * the constructor.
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
    public class EnglishSpeechCommandBuilder : ISpeechCommandBuilder
    {
        /// <summary>
        /// Reads the share clause: for captures names up to an optional except, and except runs to
        /// the end. The match may start mid-text, e.g. on " except bob" inside "each except bob".
        /// </summary>
        private const string ForOrExceptEngPattern = @"(\s*for\s*(?<for>.*?))?(\s*except\s*(?<except>.*))?$";
        /// <summary>
        /// Leading digits, dots and commas form the price and the rest is kept for the share
        /// clause. The price may be empty, e.g. "ann" gives an empty price and end "ann".
        /// </summary>
        private const string ByPriceAndOtherEngPattern = @"(?<price>[\d\.,]*)\s*(?<end>.*)$";
        /// <summary>
        /// Splits "[count] product [for|cost|by rest]"; the cost alternative needs a number with
        /// whitespace before it and whitespace or the end after it, e.g. "2 beer 10 for ann" gives
        /// count 2, product beer, cost 10.
        /// </summary>
        private const string CountProductCostAndOtherEngPattern = @"^(?<count>[\d,\.]*)\s*(?<product>.+?)((\s*((?<for>\s+for\s+)|(?<cost>\s+[\d,\.]+(\s+|$))|(?<by>\s+by\s+)\s*))(?<end>.*))?$";
        /// <summary>
        /// Splits a product text at its first for or except word, with everything after it going to
        /// end; this is for text where the count pattern found no separator.
        /// </summary>
        private const string ProductAndOtherEngPattern = @"^(?<product>.+?)((((\s*\b(?<for>for)\b\s*)|(?<share_for>\s*\bfor\b\s*)|(?<except>\s*\bexcept\b\s*)))(?<end>.*))?$";
        /// <summary>
        /// A typed decimal point is respelled " dot " so it goes through the same joining as a
        /// spoken one, e.g. "2.5" becomes "2 dot 5" and then "2.5" again.
        /// </summary>
        private const string DigitsSeparator = ".";


        private readonly Regex _countProductCostAndOtherPatternRegex = new Regex(CountProductCostAndOtherEngPattern);
        private readonly Regex _productAndOtherEngPatternRegex = new Regex(ProductAndOtherEngPattern);
        private readonly Regex _byOrForPriceAndOtherEngPatternRegex = new Regex(ByPriceAndOtherEngPattern);
        private readonly Regex _forOrExceptEngPatternRegex = new Regex(ForOrExceptEngPattern);
        /// <summary>
        /// Joins two numbers linked by and, point, dot or only spaces into one decimal, e.g. "3
        /// point 5" gives "3.5".
        /// </summary>
        private readonly Regex _wordsToDigitsRegex = new Regex(@"(?<firstPart>\d+)(\s*(and|point|dot|\s+)\s*)(?<secondPart>\d+)");

        /// <summary>
        /// Filled by TryParseSharedPeoplePart and cleared, not replaced, by each TryBuild, so a
        /// caller holding this list sees the newest result.
        /// </summary>
        public List<IPerson> SharePersons { get; set; } = new List<IPerson>();

        private readonly IEvent _event;
        /// <summary>
        /// Padded with spaces so they match only whole words when the text is searched, and so they
        /// read as separators in ConvertedText.
        /// </summary>
        private const string ExceptKey = " except ";
        private const string OnlyForKey = " for ";
        private const string EachKey = "each";

        /// <summary>
        /// Number words become digits; half becomes 0.5 so that "2 and half" can later fold into
        /// 2.5.
        /// </summary>
        private readonly Dictionary<string, double> _engWordXdigits = new Dictionary<string, double>
        {
            {"zero", 0 }, {"one", 1 }, {"half", 0.5}, {"two",2}, {"three", 3}, {"four",4},
            {"five",5}, {"six",6}, {"seven", 7}, {"eight",8}, {"nine",9}, {"ten",10}
        };

        /// <summary>
        /// Each filler word is padded with spaces so only whole words are removed from the product
        /// name.
        /// </summary>
        private readonly HashSet<string> _engWordsToRemoveFromProductName = new HashSet<string>
        {
            " pcs ", " items of ", " items ", " kilogram ", " kilo ", " gram ", " pieces "
        };

        public EnglishSpeechCommandBuilder(IEvent @event)
        {
            _event = @event;
        }

        public string ProductName { get; set; }
        public double Quantity { get; set; }
        public double ProductPrice { get; set; }
        /// <summary>
        /// E.g. quantity 4 at 5 each gives 20.
        /// </summary>
        public double TotalSum => ProductPrice * Quantity;

        public ShareType ShareType { get; set; }

        public string ConvertedText
        {
            get
            {
                // Numbers use N2 in the current culture, e.g. in English "beer 4.00 for 5.00 each,
                // total sum: 20.00 except bob".
                return $"{ProductName} {Quantity:N2} for {ProductPrice:N2} each, total sum: {TotalSum:N2}{GetShareText()}";
            }
        }

        /// <summary>
        /// ForAll and any share type not listed add nothing; Except and OnlyFor append their key
        /// word and the matched names joined by commas.
        /// </summary>
        private string GetShareText()
        {
            switch (ShareType)
            {
                case ShareType.ForAll:
                    return string.Empty;
                case ShareType.Except:
                    return ExceptKey + string.Join(", ", SharePersons.Select(person => person.Name));
                case ShareType.OnlyFor:
                    return OnlyForKey + string.Join(", ", SharePersons.Select(person => person.Name));
            }
            return string.Empty;
        }

        /// <summary>
        /// On null or empty input, or on text the count pattern rejects, the reset values remain:
        /// an empty name, zero quantity and price, and ForAll.
        /// </summary>
        public void TryBuild(string command)
        {
            ResetBuilder();

            if (string.IsNullOrEmpty(command))
            {
                return;
            }
            // Colons are read as decimal points, e.g. "2:5" ends up as 2.5. Lowercasing lets the
            // lowercase keys and patterns match.
            command = command.Replace(':', '.').ToLower();

            ParseEnglishCommand(command);

        }

        private void ParseEnglishCommand(string command)
        {
            // Number words must become digits first, because the count and cost groups accept only
            // digits, dots and commas.
            command = ReplaceEngWordsToDigits(command);
            ParseCommand(command);
        }

        private void ParseCommand(string command)
        {
            // E.g. "2 beer for 10 each except bob" gives count 2, product beer, the for separator
            // and end "10 each except bob".
            var match = _countProductCostAndOtherPatternRegex.Match(command);
            if (!match.Success)
            {
                return;
            }
            var countGroup = match.Groups["count"];
            var productGroup = match.Groups["product"];
            var forGroup = match.Groups["for"];
            var costGroup = match.Groups["cost"];
            var byGroup = match.Groups["by"];
            var endGroup = match.Groups["end"];

            var endText = string.Empty;
            // The product text can still end in a for or except clause when no separator matched;
            // that remainder comes back as endText.
            ProductName = TryGetProductName(productGroup, out endText);
            ProductName = TrySimplifyProductName(ProductName);

            // The count group can match empty, and an empty or unparsable count defaults to 1.
            Quantity = ParseDigitOrDefault(countGroup, defaultValue: 1);
            // Price 1 stands until a cost, for or by part sets it.
            ProductPrice = 1;

            // The end captured by the count pattern takes precedence over the remainder cut from
            // the product text.
            endText = endGroup.Success ? endGroup.Value : endText;
            if (costGroup.Success)
            {
                var cost = ParseDigitOrDefault(costGroup, defaultValue: 0);
                // A spoken cost is the total for the whole count, e.g. "4 beer 20" gives a unit
                // price of 5; a count spoken as 0 is taken as 1, as on the "for" path.
                if (Quantity.IsZero())
                {
                    Quantity = 1;
                }
                ProductPrice = cost / Quantity;
            }

            // The separator decides how the rest is read. After for it starts with a total or an
            // each price, after by it starts with a unit price, and otherwise it can only hold a
            // share clause.
            if (!string.IsNullOrEmpty(endText))
            {
                if (forGroup.Success)
                {
                    TryParseFirstForPart(endText);
                }
                else if (byGroup.Success)
                {
                    TryParseFirstByPart(endText);
                }
                else
                {
                    TryParseSharedPeoplePart(endText);
                }
            }
        }

        /// <summary>
        /// Padding lets a filler word at the very start or end match its space-bounded entry, e.g.
        /// "kilo apples" becomes " kilo apples " and then "apples".
        /// </summary>
        private string TrySimplifyProductName(string productName)
        {
            productName = " " + productName + " ";
            foreach (var word in _engWordsToRemoveFromProductName)
            {
                productName = productName.Replace(word, string.Empty);
            }
            productName = productName.Trim();
            return productName;
        }

        /// <summary>
        /// E.g. "beer except bob" gives product "beer" and endText " except bob". Empty text fails
        /// the pattern and comes back as the empty name.
        /// </summary>
        private string TryGetProductName(Group productGroup, out string endText)
        {
            endText = string.Empty;
            var text = GetTextOrDefault(productGroup);
            var match = _productAndOtherEngPatternRegex.Match(text);
            if (match.Success)
            {
                var extractedProduct = GetTextOrDefault(match.Groups["product"]);
                if (!string.IsNullOrEmpty(extractedProduct))
                {
                    if (text.Length > extractedProduct.Length)
                    {
                        endText = text.Substring(extractedProduct.Length);
                    }
                }
                return extractedProduct;
            }
            return text;
        }

        /// <summary>
        /// After by the number is a unit price and is not divided by the quantity, e.g. "4 beer by
        /// 5" costs 5 each. With no number the price becomes 1.
        /// </summary>
        private void TryParseFirstByPart(string endText)
        {
            var match = _byOrForPriceAndOtherEngPatternRegex.Match(endText);
            if (match.Success)
            {
                var priceGroup = match.Groups["price"];
                var endGroup = match.Groups["end"];
                ProductPrice = ParseDigitOrDefault(priceGroup, defaultValue: 1);
                endText = GetTextOrDefault(endGroup);
            }
            TryParseSharedPeoplePart(endText);
        }

        /// <summary>
        /// Except wins when both clauses are present. Words of two letters or fewer are dropped
        /// before name matching, and the found persons are appended to SharePersons.
        /// </summary>
        private void TryParseSharedPeoplePart(string endText)
        {
            var match = _forOrExceptEngPatternRegex.Match(endText);
            if (match.Success)
            {
                var forGroup = match.Groups["for"];
                var exceptGroup = match.Groups["except"];
                var forText = GetTextOrDefault(forGroup);
                var exceptText = GetTextOrDefault(exceptGroup);
                if (!string.IsNullOrEmpty(exceptText))
                {
                    var exceptPersons = exceptText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s).Where(s => s.Length > 2).ToArray();
                    var availablePersons = GetAvailablePersons(exceptPersons);
                    SharePersons.AddRange(availablePersons);
                    ShareType = ShareType.Except;
                }
                else if (!string.IsNullOrEmpty(forText))
                {
                    var onlyForPersons = forText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s).Where(s => s.Length > 2).ToArray();
                    var availablePersons = GetAvailablePersons(onlyForPersons);
                    SharePersons.AddRange(availablePersons);
                    ShareType = ShareType.OnlyFor;
                }
            }
        }

        /// <summary>
        /// The number after for is a total split over the quantity unless each follows it, so "4
        /// beer for 20" and "4 beer for 5 each" both give 5. A zero quantity is taken as 1 so the
        /// division is never by zero.
        /// </summary>
        private void TryParseFirstForPart(string endText)
        {
            var match = _byOrForPriceAndOtherEngPatternRegex.Match(endText);
            if (match.Success)
            {
                var priceGroup = match.Groups["price"];
                var endGroup = match.Groups["end"];
                var price = ParseDigitOrDefault(priceGroup, defaultValue: 1);

                if (Quantity.IsZero())
                {
                    Quantity = 1;
                }
                ProductPrice = price / Quantity;

                endText = GetTextOrDefault(endGroup);
                // This is checked on the trimmed rest, so "each except bob" still sets the each
                // price and then passes its except clause on.
                if (endText.StartsWith(EachKey))
                {
                    ProductPrice = price;
                }
            }
            TryParseSharedPeoplePart(endText);
        }

        /// <summary>
        /// A failed or empty group gives the default; any other value is trimmed.
        /// </summary>
        private static string GetTextOrDefault(Group matched, string defaultValue = "")
        {
            if (!matched.Success)
            {
                return defaultValue;
            }

            if (string.IsNullOrEmpty(matched.Value))
            {
                return defaultValue;
            }

            return matched.Value.Trim();
        }

        private static double ParseDigitOrDefault(Group countText, double defaultValue = 1)
        {
            if (!countText.Success)
            {
                return defaultValue;
            }

            // Only a decimal point and surrounding spaces are allowed; no thousands separator or
            // sign, so "1,5" falls back to the default.
            if (double.TryParse(countText.Value.Trim(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var count))
            {
                return count;
            }
            return defaultValue;
        }

        private IEnumerable<IPerson> GetAvailablePersons(string[] persons)
        {
            // Every spoken word is scored against every event person, and each word keeps its
            // closest person. The HashSet removes duplicate persons, so fewer persons than words
            // can result. Distances of 1000 or more are discarded.
            return new HashSet<IPerson>(_event.Persons.SelectMany(eventPerson =>
                persons.Select(person => new
                {
                    person = person,
                    eventPerson = eventPerson,
                    Distance = person.LevenshteinDistanceExtended(eventPerson.Name)
                }))
                .Where(arg => arg.Distance < 1000)
                .OrderBy(arg => arg.Distance)
                .ToArray()
                .GroupBy(arg => arg.person)
                .Select(group => group.First())
                .Select(arg => arg.eventPerson));
        }

        /// <summary>
        /// Runs at the start of every TryBuild so nothing from the previous command carries into
        /// the next.
        /// </summary>
        private void ResetBuilder()
        {
            ProductName = "";
            Quantity = 0;
            ProductPrice = 0;
            ShareType = ShareType.ForAll;
            SharePersons.Clear();
        }

        /// <summary>
        /// Order matters. Words become digits before any joining, "and 0." is folded before the
        /// generic join, and the split on except or for keeps and, dot and point in the name list
        /// from being turned into dots.
        /// </summary>
        private string ReplaceEngWordsToDigits(string command)
        {
            command = command.Replace(DigitsSeparator, " dot ");
            var words = command.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToArray();

            for (int i = 0; i < words.Length; i++)
            {
                var word = words[i];
                if (_engWordXdigits.TryGetValue(word, out var digit))
                {
                    // Invariant culture keeps half as "0.5" with a dot, which the folding below
                    // depends on.
                    words[i] = digit.ToString(CultureInfo.InvariantCulture);
                }
            }
            var resultText = string.Join(" ", words);

            // "2 and 0.5" is folded into "2.5" before number joining would read it as "2.0".
            resultText = resultText.Replace(" with 0.", ".");
            resultText = resultText.Replace(" and 0.", ".");
            resultText = ReplaceWordsToDigits(resultText);

            var sharedString = resultText;
            var restString = string.Empty;
            // The first except is used, and failing that the last for, so a for inside the product
            // part stays in the shared part. Only the shared part gets and, dot and point turned
            // into dots, so names such as "ann and bob" keep their and.
            var exceptIndex = resultText.IndexOf(ExceptKey, StringComparison.InvariantCultureIgnoreCase);
            if (exceptIndex != -1)
            {
                sharedString = resultText.Substring(0, exceptIndex);
                restString = resultText.Substring(exceptIndex);
            }
            else
            {
                var forIndex = resultText.LastIndexOf(OnlyForKey, StringComparison.InvariantCultureIgnoreCase);
                if (forIndex != -1)
                {
                    sharedString = resultText.Substring(0, forIndex);
                    restString = resultText.Substring(forIndex);
                }
            }
            sharedString = sharedString.Replace(" and ", ".");
            sharedString = sharedString.Replace(" dot ", ".");
            sharedString = sharedString.Replace(" point ", ".");

            resultText = sharedString + restString;

            return resultText;
        }

        private string ReplaceWordsToDigits(string resultText)
        {
            // E.g. "2 and 5" gives "2.5". Both groups are required by the pattern, so any match
            // yields a joined number.
            return _wordsToDigitsRegex.Replace(resultText, match =>
            {
                if (match.Success)
                {
                    var firstPart = match.Groups["firstPart"];
                    var secondPart = match.Groups["secondPart"];
                    if (firstPart.Success && secondPart.Success)
                    {
                        return firstPart.Value + "." + secondPart.Value;
                    }
                }
                return string.Empty;
            });
        }

        /// <summary>
        /// Holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
