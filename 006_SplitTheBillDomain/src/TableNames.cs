/*
 * Storage table names for each domain type, kept as constants so every name is defined in one
 * place.
 */
namespace SplitTheBill.Domain
{
    public static class TableNames
    {
        /// <summary>
        /// This value is written as a literal, while the others use nameof, so each of them equals
        /// its field name.
        /// </summary>
        public const string Settigns = "Settings";
        public const string Events = nameof(Events);
        public const string Persons = nameof(Persons);
        public const string Checks = nameof(Checks);
        public const string PersonCheckPaymentInfos = nameof(PersonCheckPaymentInfos);
        public const string Products = nameof(Products);
        public const string ProductAndPersonPositions = nameof(ProductAndPersonPositions);
        public const string ProductPositionMap = nameof(ProductPositionMap);
    }
}
