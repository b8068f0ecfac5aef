/*
 * Parses a spoken Russian purchase command by cutting it from the left in a fixed order. The
 * product name is every character before the first digit, the digits after it are the quantity,
 * then comes a " по " unit price or a " за " total, and finally the people after " кроме " or "
 * для ". Each step takes the command by ref and shortens it, so ParseRussianCommand's order
 * decides what text each step sees. Number words are rewritten as digits first, and results stay
 * on the properties until the next TryBuild resets them.
 */
using SplitTheBill.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SplitTheBill.Infrastructure.Speech
{
    public class RussianSpeechCommandBuilderOld : ISpeechCommandBuilder, IDisposable
    {
        public const string DigitsSeparator = ".";
        private readonly IEvent _event;

        private const string ByPriceText = " по ";
        private const string SumText = " за ";
        private const string ExceptKey = " кроме ";
        private const string OnlyForKey = " для ";

        public List<IPerson> SharePersons { get; set; } = new List<IPerson>();

        /// <summary>
        /// Each space-separated token of the lowercased command is looked up whole and replaced
        /// with its value in invariant culture, e.g. "пять" becomes "5".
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


        public RussianSpeechCommandBuilderOld(IEvent @event)
        {
            _event = @event;
        }

        public string ProductName { get; set; }
        public double Quantity { get; set; }
        public double ProductPrice { get; set; }
        /// <summary>
        /// Stored rather than computed, so every step that sets the price also sets the total.
        /// </summary>
        public double TotalSum { get; set; }
        public ShareType ShareType { get; set; }
        /// <summary>
        /// Under an English culture this reads e.g. "молоко 2.00 по 50.00 в сумме: 100.00",
        /// followed by the share text.
        /// </summary>
        public string ConvertedText => $"{ProductName} {Quantity:N2}{ByPriceText}{ProductPrice:N2} в сумме: {TotalSum:N2}{GetShareRusText()}";

        private string GetShareRusText()
        {
            switch (ShareType)
            {
                case ShareType.ForAll:
                    return string.Empty;
                case ShareType.Except:
                    return ExceptKey + string.Join(", ", SharePersons.Select(person => person.Name));
                case ShareType.OnlyFor:
                    return OnlyForKey + string.Join(", ", SharePersons.Select(person => person.Name));
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Lowercasing matters because every keyword search here is case-sensitive; an empty or
        /// null command leaves the reset values.
        /// </summary>
        public void TryBuild(string command)
        {
            ResetBuilder();
            if (string.IsNullOrEmpty(command)) return;
            command = command.Replace(':', '.').ToLower();
            ParseRussianCommand(command);
        }

        private void ParseRussianCommand(string command)
        {
            command = ReplaceRusWordsToDigits(command);
            // "молоко 2 за 100" gives name "молоко", quantity 2, total 100 and price 50. A command
            // starting with a digit gets no name.
            TryFindProductName(ref command);
            TryFindQuantity(ref command);
            TryFindPriceAndTotalSum(ref command);
            TryFindPersons(ref command);
        }

        /// <summary>
        /// Searches only what the price and total steps left. "кроме" is checked first and returns,
        /// so with both keywords only the excluded names count. Substring keeps one space past the
        /// keyword, which TrimStart removes, and words of two characters or fewer are dropped.
        /// </summary>
        private void TryFindPersons(ref string command)
        {
            var indexOfExcept = command.IndexOf(ExceptKey, StringComparison.InvariantCulture);
            if (indexOfExcept != -1)
            {
                command = command.Substring(indexOfExcept + ExceptKey.Length - 1).TrimStart();
                var personsToSelect = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s)
                    .Where(s=>s.Length >2)
                    .ToArray();
                var persons = GetAvailablePersons(personsToSelect);
                SharePersons.AddRange(persons);
                ShareType = ShareType.Except;
                return;
            }
            var indexOfOnlyFor = command.IndexOf(OnlyForKey, StringComparison.InvariantCulture);
            if (indexOfOnlyFor != -1)
            {
                command = command.Substring(indexOfOnlyFor + OnlyForKey.Length - 1).TrimStart();
                var personsToSelect = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s)
                    .Where(s => s.Length > 2)
                    .ToArray();
                var persons = GetAvailablePersons(personsToSelect);
                SharePersons.AddRange(persons);
                ShareType = ShareType.OnlyFor;
            }
        }

        /// <summary>
        /// " по " is tried before " за ". If neither is found, the number read as quantity becomes
        /// the price. "хлеб за 50" loses its " за " in the name step, so 50 is read as the quantity
        /// and becomes TotalSum 50, ProductPrice 50, Quantity 1.
        /// </summary>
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
            if (Quantity > 0)
            {
                TotalSum = Quantity;
                ProductPrice = Quantity;
                Quantity = 1;
            }
            return false;
        }

        /// <summary>
        /// Returns true once " за " is found, even with no digits after it; the price is divided
        /// out only when total and quantity are both above zero, otherwise it stays 0.
        /// </summary>
        private bool TryFindTotalSum(ref string command)
        {
            var indexOfSum = command.IndexOf(SumText, StringComparison.InvariantCulture);
            if (indexOfSum == -1) return false;

            command = command.Substring(indexOfSum + SumText.Length);

            var quantity = new string(command.TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());
            TotalSum = TryParseDigit(quantity);
            if (quantity.Length > 0)
            {
                command = command.Substring(quantity.Length);
            }
            if (TotalSum > 0 && Quantity > 0)
            {
                ProductPrice = TotalSum / Quantity;
            }
            return true;
        }

        /// <summary>
        /// Skips any non-digits after " по ", then reads digits and dots: "яблоки 3 по 20" gives
        /// price 20 and total 60.
        /// </summary>
        private bool TryFindPrice(ref string command)
        {
            var indexOfByPrice = command.IndexOf(ByPriceText, StringComparison.InvariantCulture);
            if (indexOfByPrice != -1)
            {
                command = command.Substring(indexOfByPrice + ByPriceText.Length);

                var afterSpacesText = new string(command.SkipWhile(x => !char.IsDigit(x)).ToArray());

                command = afterSpacesText;

                var quantity = new string(command.TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());
                ProductPrice = TryParseDigit(quantity);
                if (quantity.Length > 0)
                {
                    command = command.Substring(quantity.Length);
                }
                TotalSum = ProductPrice * Quantity;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The command now starts at the first digit, because the name step consumed everything
        /// before it; with no digits the quantity is 0.
        /// </summary>
        private bool TryFindQuantity(ref string command)
        {
            var quantity = new string(command.TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());
            Quantity = TryParseDigit(quantity);
            if (quantity.Length > 0)
            {
                command = command.Substring(quantity.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// With no digit at all, the whole command, share words included, becomes the name. A
        /// trailing " по " or " за " is cut, since TakeWhile stops at the number after the keyword:
        /// "хлеб за " gives "хлеб".
        /// </summary>
        private void TryFindProductName(ref string command)
        {
            string productName = new string(command.TakeWhile(x => !char.IsDigit(x)).ToArray());
            if (productName.Length > 0)
            {
                command = command.Substring(productName.Length);

                if (productName.EndsWith(ByPriceText))
                    productName = productName.Remove(productName.Length - ByPriceText.Length);
                else if (productName.EndsWith(SumText))
                    productName = productName.Remove(productName.Length - SumText.Length);

                ProductName = productName.TrimEnd();
            }
        }

        /// <summary>
        /// Each spoken word keeps its closest event person; pairs at distance 1000 or more are
        /// dropped, and the set removes repeats.
        /// </summary>
        private IEnumerable<IPerson> GetAvailablePersons(string[] persons)
        {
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
            TotalSum = 0;
            ShareType = ShareType.ForAll;
            SharePersons.Clear();
        }

        /// <summary>
        /// TryParse leaves 0 on failure, so empty text or a comma such as "1,5" gives 0 rather than
        /// an error.
        /// </summary>
        private static double TryParseDigit(string quantity)
        {
            Double.TryParse(quantity, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var result);
            return result;
        }

        /// <summary>
        /// "два и пять" becomes "2 и 5" and then "2.5". The tail from " кроме " or " для " is kept
        /// out of the replacements so names stay untouched.
        /// </summary>
        private string ReplaceRusWordsToDigits(string command)
        {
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

            // These two run before " и " so "2 и 0.5" becomes "2.5", not "2.0.5".
            sumPart = sumPart.Replace(" с 0.", ".");
            sumPart = sumPart.Replace(" и 0.", ".");
            sumPart = sumPart.Replace(" и ", ".");
            sumPart = sumPart.Replace(" точка ", ".");

            return sumPart + shareParts;
        }

        /// <summary>
        /// Nothing is released; only managed objects are held.
        /// </summary>
        public void Dispose() { }
    }
}
