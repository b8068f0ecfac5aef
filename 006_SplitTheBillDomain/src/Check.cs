/*
 * Models one bill within an event, stored as a row of the Checks table, with its products,
 * per-person payments and a product-to-person position map. Its Updated event fires on its own
 * changes and on a change to any product it holds, because it subscribes to each product's Updated
 * when products are added or loaded. Dispose removes those subscriptions. Payments raise only
 * PaymentAdded and PaymentRemoved. The ProductsList and PaymentsList pairs expose the same lists
 * as concrete types for the SQLite relations.
 */
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("Checks")]
    public class Check : ICheck
    {
        private System.Guid _guid;

        public event System.Action<IPersonCheckPaymentInfo> PaymentAdded;
        public event System.Action<IPersonCheckPaymentInfo> PaymentRemoved;
        public event System.Action<IProduct> AddedProduct;

        [PrimaryKey, Unique]
        public System.Guid Guid
        {
            get => _guid;
            // Setting the key also pushes it into the position map's CheckGuid, so
            // ProductPositionMapData must be assigned before any Guid assignment.
            set
            {
                _guid = value;
                ProductPositionMapData.CheckGuid = Guid;
            }
        }

        [ForeignKey(typeof(Event))]
        public System.Guid EventGuid { get; set; }



        private double _discount;
        private bool _hasDiscount;
        private string _name = string.Empty;
        private List<IProduct> _products = new List<IProduct>();
        private List<IPersonCheckPaymentInfo> _payments = new List<IPersonCheckPaymentInfo>();

        public Check()
        {
            Name = "Bill";
            // Must run before the Guid assignment below, whose setter writes into this map.
            ProductPositionMapData = new ProductPositionMap();
            Guid = System.Guid.NewGuid();
        }

        public string Name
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

        [Ignore]
        public IReadOnlyCollection<IProduct> Products => _products;

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<Product> ProductsList
        {
            // Returns a new list on each call, so adding to it leaves the check unchanged. Every
            // product must be a concrete Product or the cast throws.
            get => _products.Cast<Product>().ToList();
            set
            {
                // Loading replaces the list and subscribes to each product, so later product edits
                // reach Updated.
                _products = value.Cast<IProduct>().ToList();
                foreach (IProduct product in _products)
                {
                    product.Updated += OnProductUpdated;
                }
            }
        }


        [OneToOne(CascadeOperations = CascadeOperation.All)]
        public ProductPositionMap ProductPositionMapData { get; set; }

        [Ignore]
        public IProductPositionMap ProductPositionMap => ProductPositionMapData;

        /// <summary>
        /// Adds price times quantity for each product; the result is zero when there are no
        /// products.
        /// </summary>
        public double TotalSum => Products.Sum(product => product.Price * product.Quantity);

        public double TotalSumWithDiscount
        {
            get
            {
                double sum = TotalSum;
                if (!HasDiscount)
                {
                    return sum;
                }
                // Discount is a percent: a total of 200 with Discount 10 gives 200 minus 20, that
                // is 180.
                return sum - sum * Discount / 100;
            }
        }

        IReadOnlyCollection<IPersonCheckPaymentInfo> ICheck.Payments => Payments;

        public double Discount
        {
            get => _discount;
            set
            {
                if (_discount == value)
                {
                    return;
                }

                _discount = value;
                RaiseUpdated();
            }
        }

        public bool HasDiscount
        {
            get => _hasDiscount;
            set
            {
                if (_hasDiscount == value)
                {
                    return;
                }

                _hasDiscount = value;
                RaiseUpdated();
            }
        }

        [Ignore]
        public List<IPersonCheckPaymentInfo> Payments { get => _payments; }

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<PersonCheckPaymentInfo> PaymentsList { get => _payments.Cast<PersonCheckPaymentInfo>().ToList(); set => _payments = value.Cast<IPersonCheckPaymentInfo>().ToList(); }

        /// <summary>
        /// Raises PaymentAdded but not Updated.
        /// </summary>
        public void AddPayment(IPersonCheckPaymentInfo paymentInfo)
        {
            _payments.Add(paymentInfo);
            PaymentAdded?.Invoke(paymentInfo);
        }

        public void AddProduct(IProduct product)
        {
            // Stamps the product with this check's key before storing it, then subscribes so later
            // product changes raise this check's Updated.
            product.CheckGuid = Guid;
            _products.Add(product);
            product.Updated += OnProductUpdated;
            RaiseUpdated();
            AddedProduct?.Invoke(product);
        }

        private void OnProductUpdated(IUpdatable item)
        {
            RaiseUpdated();
        }

        /// <summary>
        /// Updated is raised even if the product was not in the list.
        /// </summary>
        public void RemoveProduct(IProduct product)
        {
            product.Updated -= OnProductUpdated;
            _products.Remove(product);
            RaiseUpdated();
        }

        public void RemovePayment(IPersonCheckPaymentInfo paymentInfo)
        {
            _payments.Remove(paymentInfo);
            PaymentRemoved?.Invoke(paymentInfo);
        }

        public event System.Action<IUpdatable> Updated;

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }

        /// <summary>
        /// Detaches from every product so their events no longer call back into this check.
        /// </summary>
        public void Dispose()
        {
            ProductPositionMap.Dispose();
            foreach (IProduct product in Products)
            {
                product.Updated -= OnProductUpdated;
            }
        }
    }
}
