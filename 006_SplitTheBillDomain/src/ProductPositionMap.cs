/*
 * Holds, for one check, the collection of product-and-person positions, stored in the
 * ProductPositionMap table with the check's key. Positions added one at a time raise
 * PositionAdded, and a bulk removal raises one Updated. Loading a list through PositionsList or
 * the constructor replaces the collection and raises no events.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("ProductPositionMap")]
    public class ProductPositionMap : IProductPositionMap
    {
        public event System.Action<IProductAndPersonPosition> PositionAdded;

        public ProductPositionMap()
        {
            Guid = System.Guid.NewGuid();
        }

        [PrimaryKey]
        public System.Guid Guid { get; set; }


        [ForeignKey(typeof(Check))]
        public System.Guid CheckGuid { get => _checkGuid;
            // Unlike the other setters, this raises Updated on every assignment, even with the
            // same key, so each Check.Guid assignment triggers it.
            set {
                _checkGuid = value;
                RaiseUpdated();
            }
        }

        private System.Guid _checkGuid;

        private ObservableCollection<IProductAndPersonPosition> _positions = new ObservableCollection<IProductAndPersonPosition>();
        [Ignore]
        public IList<IProductAndPersonPosition> Positions => _positions;

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<ProductAndPersonPosition> PositionsList { get => _positions.Cast<ProductAndPersonPosition>().ToList(); set => InitPositions(value); }

        public ProductPositionMap(IEnumerable<IProductAndPersonPosition> positions) : this()
        {
            InitPositions(positions);
        }

        private void InitPositions(IEnumerable<IProductAndPersonPosition> positions)
        {
            // A fresh collection replaces the old one, so callers holding the earlier Positions
            // reference keep the old, now detached instance.
            _positions = new ObservableCollection<IProductAndPersonPosition>();
            foreach (var position in positions)
            {
                AddPositionInternal(position);
            }
        }

        public event System.Action<IUpdatable> Updated;

        public void AddPosition(IProductAndPersonPosition productAndPersonPosition)
        {
            AddPositionInternal(productAndPersonPosition);
            // Raises PositionAdded but not Updated.
            PositionAdded?.Invoke(productAndPersonPosition);
        }

        public void RemovePositions(IEnumerable<IProductAndPersonPosition> productAndPersonPositions)
        {
            foreach (var productAndPersonPosition in productAndPersonPositions)
            {
                _positions.Remove(productAndPersonPosition);
            }

            // Raised once after the loop, even when none of the given positions were present.
            RaiseUpdated();
        }

        private void AddPositionInternal(IProductAndPersonPosition productAndPersonPosition)
        {
            _positions.Add(productAndPersonPosition);
        }

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }

        public void Dispose()
        {
        }
    }
}
