/*
 * Links one product of a check with one person in a position map, recording the person's quantity
 * of that product and whether the product is split equally among all persons. Related rows are
 * kept both as objects, for cascade reads and inserts, and as foreign keys. Only
 * IsAllPersonsEqually and Quantity raise Updated, and only on a change.
 */
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("ProductAndPersonPositions")]
    public class ProductAndPersonPosition : IProductAndPersonPosition
    {
        private double _quantity;
        private bool _isAllPersonsEqually = true;

        public ProductAndPersonPosition()
        {
            Guid = System.Guid.NewGuid();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the position gets its own new Guid. It
        /// then copies the keys and takes the equal-sharing flag from the person's default.
        /// </summary>
        public ProductAndPersonPosition(IProduct product, IPerson person, System.Guid mapGuid) : this()
        {
            Product = product;
            Person = person;
            ProductGuid = product.Guid;
            PersonGuid = person.Guid;
            MapGuid = mapGuid;
            IsAllPersonsEqually = person.IsSharingEquallyByDefault;
        }

        [PrimaryKey]
        public System.Guid Guid { get; set; }

        [ForeignKey(typeof(ProductPositionMap))]
        public System.Guid MapGuid { get; set; }

        [ForeignKey(typeof(Product))]
        public System.Guid ProductGuid { get; set; }

        [ForeignKey(typeof(Person))]
        public System.Guid PersonGuid { get; set; }

        [ManyToOne(CascadeOperations = CascadeOperation.CascadeRead | CascadeOperation.CascadeInsert)]
        public Product ProductData { get; set; }

        /// <summary>
        /// The Product and Person setters cast to the concrete types and do not update ProductGuid
        /// or PersonGuid; only the constructor sets those keys.
        /// </summary>
        [Ignore]
        public IProduct Product { get => ProductData; set => ProductData = (Product)value; }

        [ManyToOne(CascadeOperations = CascadeOperation.CascadeRead | CascadeOperation.CascadeInsert)]
        public Person PersonData { get; set; }

        [Ignore]
        public IPerson Person { get => PersonData; set => PersonData = (Person)value; }

        public bool IsAllPersonsEqually
        {
            get => _isAllPersonsEqually;
            set
            {
                if (_isAllPersonsEqually == value)
                {
                    return;
                }

                _isAllPersonsEqually = value;
                RaiseUpdated();
            }
        }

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

        public event System.Action<IUpdatable> Updated;

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }
    }
}
