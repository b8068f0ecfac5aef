/*
 * Parses one spoken purchase command into a product name, quantity, unit price, total and share
 * rule, and renders them back as text. TryBuild resets all state and lowercases the command, then
 * ParseEnglishCommand turns number words into digits and reads the string from left to right:
 * name, quantity, price or total, then persons after " except " or " for ". Each step takes the
 * command by ref and cuts off what it recognised, so later steps see only the rest. Heard names
 * are matched to the event's participants through LevenshteinAlgorithm, and results stay in the
 * public properties until the next TryBuild.
 */
using SplitTheBill.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SplitTheBill.Infrastructure.Speech
{
    /// <summary>
    /// Results live in mutable properties, so an instance parses one command at a time.
    /// </summary>
    public class EnglishSpeechCommandBuilderOld : ISpeechCommandBuilder, IDisposable
    {
        public const string DigitsSeparator = ".";
        public List<IPerson> SharePersons { get; set; } = new List<IPerson>();
        private readonly IEvent _event;
        private const string ByPriceText = " by ";
        private const string SumText = " for ";
        private const string ExceptKey = " except ";
        /// <summary>
        /// Same text as SumText: a " for " followed by digits is taken as a total, otherwise the
        /// persons step reads the words after it as names.
        /// </summary>
        private const string OnlyForKey = " for ";

        /// <summary>
        /// Matched as substrings of the text, not as single words; both phrases become 0.5 and are
        /// then joined onto the digit before them.
        /// </summary>
        private Dictionary<string, double> _engWordCombinationXdigits = new Dictionary<string, double>
        {
            {"and half", 0.5},
            {"and a half", 0.5},
        };

        /// <summary>
        /// Each space-separated word is swapped for its value only on an exact match, so number
        /// words above ten pass through unchanged.
        /// </summary>
        private Dictionary<string, double> _rusWordXdigits = new Dictionary<string, double>
        {
            {"zero", 0},
            {"one", 1},
            {"two", 2},
            {"three", 3},
            {"four", 4},
            {"five", 5},
            {"six", 6},
            {"seven", 7},
            {"eight", 8},
            {"nine", 9},
            {"ten", 10},
            {"полтора", 1.5},
            {"полторы", 1.5},
            {"половина", 0.5},
            {"половиною", 0.5},
            {"половиной", 0.5},
            {"с половиною", 0.5},
            {"с половиной", 0.5},
        };

        public EnglishSpeechCommandBuilderOld(IEvent @event)
        {
            this._event = @event;
        }

        public string ProductName { get; set; }
        public double Quantity { get; set; }
        public double ProductPrice { get; set; }
        public double TotalSum { get; set; }
        public ShareType ShareType { get; set; }

        public string ConvertedText
        {
            get
            {
                // N2 uses the current culture. Under an invariant-like culture, pizza, 2, 300, 600
                // and Except bob give "pizza 2.00 by 300.00 sum: 600.00 except bob".
                return $"{ProductName} {Quantity:N2}{ByPriceText}{ProductPrice:N2} sum: {TotalSum:N2}{GetShareText()}";
            }
        }

        private string GetShareText()
        {
            // ForAll and unknown values add nothing; the keys already carry their surrounding
            // spaces.
            switch (ShareType)
            {
                case ShareType.ForAll:
                    return string.Empty;
                case ShareType.Except:
                    return $"{ExceptKey}{String.Join(", ", SharePersons.Select(person => person.Name))}";
                case ShareType.OnlyFor:
                    return $"{OnlyForKey}{String.Join(", ", SharePersons.Select(person => person.Name))}";
                default:
                    return string.Empty;
            }
        }

        public void TryBuild(string command)
        {
            // Resetting first means a null or empty command leaves every property at its default
            // rather than at the previous result.
            ResetBuilder();

            if (string.IsNullOrEmpty(command))
            {
                return;
            }

            // Turning ':' into '.' makes a spoken "2:50" read as 2.50.
            command = command.Replace(':', '.').ToLower();

            ParseEnglishCommand(command);
        }

        private void ParseEnglishCommand(string command)
        {
            command = ReplaceRusWordsToDigits(command);

            // The order matters: the name step stops at the first digit, so number words must
            // already be digits, and quantity expects the command to start at that digit.
            TryFindProductName(ref command);
            TryFindQuantity(ref command);
            TryFindPriceAndTotalSum(ref command);
            TryFindPersons(ref command);
        }

        private void TryFindPersons(ref string command)
        {
            // " except " is checked first and wins when both keys appear.
            var exceptIndex = command.IndexOf(ExceptKey, StringComparison.InvariantCulture);
            if (exceptIndex != -1)
            {
                // The start index lands on the key's trailing space, which TrimStart drops. Words
                // of two letters or fewer are discarded, so " except bob or al" keeps only "bob".
                command = command.Substring(exceptIndex + ExceptKey.Length - 1).TrimStart();
                var persons = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s).Where(s => s.Length > 2)
                    .ToArray();
                var availablePersons = GetAvailablePersons(persons);
                SharePersons.AddRange(availablePersons);
                ShareType = ShareType.Except;
                return;
            }

            var forIndex = command.IndexOf(OnlyForKey, StringComparison.InvariantCulture);
            if (forIndex != -1)
            {
                command = command.Substring(forIndex + OnlyForKey.Length - 1).TrimStart();
                var persons = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s).Where(s => s.Length > 2)
                    .ToArray();
                var availablePersons = GetAvailablePersons(persons);
                SharePersons.AddRange(availablePersons);
                ShareType = ShareType.OnlyFor;
            }
        }

        private bool TryFindPriceAndTotalSum(ref string command)
        {
            if (TryFindPrice(ref command))
            {
                return true;
            }

            if (TryFindTotalSum(ref command))
            {
                return true;
            }

            // Fallback when no price or total was heard: a lone number is the price of one item.
            // For example, "bread 40" ends as quantity 1, price 40, total 40.
            if (Quantity > 0)
            {
                TotalSum = Quantity;
                ProductPrice = Quantity;
                Quantity = 1;
            }

            return false;
        }

        private bool TryFindTotalSum(ref string command)
        {
            int sumStartIndex = command.IndexOf(SumText, StringComparison.InvariantCulture);
            if (sumStartIndex == -1)
            {
                return false;
            }

            // Only digits or a dot after " for " are a total, so "for 200" gives total 200; a
            // following name list is left in place for the persons step.
            var quantityDigits = new string(command.Substring(sumStartIndex + SumText.Length).TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());
            // Returning false here leaves " for " in place for TryFindPersons.
            if (quantityDigits.Length == 0)
            {
                return false;
            }
            command = command.Substring(sumStartIndex + SumText.Length);

            TotalSum = TryParseDigit(quantityDigits);

            if (quantityDigits.Length > 0)
            {
                command = command.Substring(quantityDigits.Length);
            }

            // "pizza 2 for 600" gives price 300; with no quantity heard, the price stays 0.
            if (TotalSum > 0 && Quantity > 0)
            {
                ProductPrice = TotalSum / Quantity;
            }

            return true;
        }

        private bool TryFindPrice(ref string command)
        {
            int priceStartIndex = command.IndexOf(ByPriceText, StringComparison.InvariantCulture);
            if (priceStartIndex != -1)
            {
                command = command.Substring(priceStartIndex + ByPriceText.Length);

                // Skips any words between " by " and the first digit, so "by price 300" reads 300.
                // With no digit, the command becomes empty and the price is 0.
                var skippedSum = new string(command.SkipWhile(x => !char.IsDigit(x)).ToArray());

                command = command.Substring(command.Length - skippedSum.Length);

                var priceDigits = new string(command.TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());
                ProductPrice = TryParseDigit(priceDigits);

                if (priceDigits.Length > 0)
                {
                    command = command.Substring(priceDigits.Length);
                }

                // Without a quantity this total is 0.
                TotalSum = ProductPrice * Quantity;
                return true;
            }

            return false;
        }

        private bool TryFindQuantity(ref string command)
        {
            // Also reads "2.5" produced by the half-phrase rewrite as one number.
            var quantityDigits = new string(command.TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());

            Quantity = TryParseDigit(quantityDigits);
            if (quantityDigits.Length > 0)
            {
                command = command.Substring(quantityDigits.Length);
                return true;
            }

            return false;
        }

        private void TryFindProductName(ref string command)
        {
            // The name is everything before the first digit. If the command starts with a digit,
            // the name stays empty from the reset.
            var productNameArray = command.TakeWhile(x => !char.IsDigit(x)).ToArray();
            var productName = new string(productNameArray);
            if (productName.Length <= 0)
            {
                return;
            }

            command = command.Substring(productName.Length);
            // Removes a key glued to the name, e.g. "pizza for 600" gives the name "pizza". That
            // case then falls to the single-number fallback: quantity 1, price and total 600.
            if (productName.EndsWith(ByPriceText))
            {
                productName = productName.Remove(productName.Length - ByPriceText.Length);
            }
            else if (productName.EndsWith(OnlyForKey))
            {
                productName = productName.Remove(productName.Length - OnlyForKey.Length);
            }

            ProductName = productName.TrimEnd();
        }

        private IEnumerable<IPerson> GetAvailablePersons(string[] persons)
        {
            // Every heard word is scored against every participant; pairs with a different
            // three-letter prefix get 1000 and are dropped. Each word keeps its closest person,
            // and the set removes a person matched twice, so fewer people than words can result.
            var personsSet = new HashSet<IPerson>(
                _event.Persons.SelectMany(eventPerson => persons.Select(person =>
                            new { person, eventPerson, Distance = LevenshteinAlgorithm.LevenshteinDistanceExtended(person, eventPerson.Name) }))
                        .Where(arg => arg.Distance < 1000)
                        .OrderBy(arg => arg.Distance)
                        .GroupBy(arg => arg.person)
                        .Select(group => group.First())
                        .ToArray()
                        .Select(arg => arg.eventPerson));
            return personsSet;
        }

        private void ResetBuilder()
        {
            // SharePersons is cleared in place, so a reference taken earlier also sees it emptied.
            ProductName = "";
            Quantity = 0;
            ProductPrice = 0;
            TotalSum = 0;
            ShareType = ShareType.ForAll;
            SharePersons.Clear();
        }

        private static double TryParseDigit(string quantity)
        {
            // On failure TryParse yields 0, so "" or "2.5.1" become 0. Only a decimal point is
            // allowed: no sign and no thousands separators.
            double.TryParse(quantity, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var value);
            return value;
        }


        private string ReplaceRusWordsToDigits(string command)
        {
            // Example: "two and a half" becomes "2 and a half" here.
            var commandParts = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < commandParts.Length; i++)
            {
                var word = commandParts[i];
                if (_rusWordXdigits.TryGetValue(word, out var digit))
                {
                    commandParts[i] = digit.ToString(CultureInfo.InvariantCulture);
                }
            }

            command = String.Join(" ", commandParts);
            var editedCommand = command;
            var endCommand = String.Empty;
            // The name list after the key is split off and appended unchanged, so the " and "
            // rewrite below cannot turn "except ann and bob" into a number.
            var exceptIndex = command.IndexOf(ExceptKey, StringComparison.InvariantCultureIgnoreCase);
            if (exceptIndex != -1)
            {
                editedCommand = command.Substring(0, exceptIndex);
                endCommand = command.Substring(exceptIndex);
            }
            else
            {
                var forIndex = command.IndexOf(OnlyForKey, StringComparison.InvariantCultureIgnoreCase);
                if (forIndex != -1)
                {
                    editedCommand = command.Substring(0, forIndex);
                    endCommand = command.Substring(forIndex);
                }
            }

            foreach (var word in _engWordCombinationXdigits)
            {
                // The custom format keeps "_p" as literal text, so "2 and a half" becomes "2
                // _p0.5".
                editedCommand = editedCommand.Replace(word.Key, word.Value.ToString("_p0.##", CultureInfo.InvariantCulture));
            }

            // "2 _p0.5" becomes "2.5". The next rules turn "3 and 50" or "3 dot 50" into "3.50"
            // and strip any leftover "_p".
            editedCommand = editedCommand.Replace(" _p0.", ".");
            editedCommand = editedCommand.Replace(" and _p", ".");
            editedCommand = editedCommand.Replace(" and ", ".");
            editedCommand = editedCommand.Replace(" dot ", ".");
            editedCommand = editedCommand.Replace("_p", string.Empty);
            return editedCommand + endCommand;
        }

        public void Dispose()
        {
        }
    }
}
