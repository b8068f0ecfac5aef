/*
 * A purchased item on a check, stored in the Products table. Each property change that alters a
 * value raises Updated, which Check forwards as its own Updated. Check totals use Price times
 * Quantity, so a product with Price 4.5 and Quantity 2 adds 9.
 */
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("Products")]
    public class Product : IProduct
    {
        [PrimaryKey]
        public System.Guid Guid { get; set; } = System.Guid.NewGuid();

        public Product()
        {
        }

        /// <summary>
        /// Set by Check.AddProduct; changing it, like changing Guid, raises no Updated.
        /// </summary>
        [ForeignKey(typeof(Check))]
        public System.Guid CheckGuid { get; set; }

        private string _name = string.Empty; public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                RaiseUpdated();
            }
        }

        private double _price;
        public double Price
        {
            get => _price;
            set
            {
                // Exact double comparison: any different value, however small, counts as a change
                // and raises Updated.
                if (_price == value)
                {
                    return;
                }

                _price = value;
                RaiseUpdated();
            }
        }

        private double _quantity;
        public double Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity == value)
                {
                    return;
                }

                _quantity = value;
                RaiseUpdated();
            }
        }

        private bool _isSharingEqually = true;
        public bool IsSharingEqually
        {
            get => _isSharingEqually;
            set
            {
                if (_isSharingEqually == value)
                {
                    return;
                }

                _isSharingEqually = value;
                RaiseUpdated();
            }
        }

        public event System.Action<IUpdatable> Updated;

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }
    }
}
