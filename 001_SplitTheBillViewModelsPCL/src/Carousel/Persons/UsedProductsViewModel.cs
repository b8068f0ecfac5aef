/*
 * Lists one person's product positions across every check of an event and keeps that list in step
 * as checks and positions change. The constructor registers each check with the service,
 * subscribes to its position map, and seeds Positions with the positions whose person guid
 * matches. Event-level handlers attach new checks and detach removed ones. A map update is
 * reconciled by comparing guids. The share-equally flag starts as the conjunction of all position
 * flags, and setting it pushes the value down to every position.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Carousel.Persons
{
    /// <inheritdoc />
    public class UsedProductsViewModel : ObservableObject, IUsedProductsViewModel
    {
        private readonly IEvent _event;
        private readonly IPerson _person;
        private bool _isSharingEquallyForAll;
        private readonly ICheckService _checkService;

        /// <summary>
        /// Initialized inline so the collection exists before the constructor fills it.
        /// </summary>
        public ObservableCollection<IPersonPositionViewModel> Positions { get; } =
            new ObservableCollection<IPersonPositionViewModel>();

        public UsedProductsViewModel(IEvent @event, IPerson person)
        {
            _event = @event;
            _person = person;

            _checkService = ApplicationContext.Instance.CheckService;

            InitializeProductPositions();
            // Runs after the positions are loaded. With no positions, All returns true, so the
            // flag starts true.
            SetIsSharingEqually();

            // Subscribed after the initial load, so existing checks are not processed twice.
            _event.CheckAdded += OnCheckAdded;
            _event.CheckRemoved += OnCheckRemoved;
        }

        public string PersonName => _person.Name;

        public bool IsSharingEquallyForAll
        {
            get => _isSharingEquallyForAll;
            set
            {
                if(_isSharingEquallyForAll == value)
                    return;

                _isSharingEquallyForAll = value;

                // Setting the flag overwrites every position's own choice with the same value.
                foreach (var productAndPersonPosition in Positions)
                {
                    productAndPersonPosition.IsSharingEqually = value;
                }
            }
        }

        private void InitializeProductPositions()
        {
            foreach (var check in _event.Checks)
            {
                _checkService.AddIfNeed(check);
                InitCheck(check);
            }
        }

        private void InitCheck(ICheck check)
        {
            // Both map handlers are attached per check; OnCheckRemoved and Dispose detach them.
            check.ProductPositionMap.Updated += OnProductPositionMapChanged;
            check.ProductPositionMap.PositionAdded += OnPositionAdded;

            check.ProductPositionMap.Positions.Where(position => position.Person.Guid == _person.Guid)
                .ForEach(p => AddPosition(check, p));
        }

        private void OnPositionAdded(IProductAndPersonPosition position)
        {
            // Positions of the other persons of the event are not this person's used products.
            if (position.Person.Guid != _person.Guid)
                return;

            // The owning check is found by map guid. First throws if no check in the event holds
            // that map.
            var check = _event.Checks.First(c => c.ProductPositionMap.Guid == position.MapGuid);
            AddPosition(check, position);
        }

        private void OnProductPositionMapChanged(IUpdatable obj)
        {
            // The sender is cast to a position map, so this handler must only be attached to map
            // Updated events.
            var map = (IProductPositionMap) obj;

            // Example: the rows hold A and B, and the map now has B and C for this person. A is
            // removed and disposed, C is added, and B is left unchanged.
            var personMapPositions = map.Positions.Where(position => position.Person.Guid == _person.Guid).ToArray();
            var existedPositions = Positions.Where(position => position.MapGuid == map.Guid).ToArray();

            existedPositions.Where(p => personMapPositions.All(personPosition => personPosition.Guid != p.Guid)).ToArray()
                .ForEach(RemovePosition);

            // New positions are found against the snapshot taken before removal, so a position
            // that was kept is never added twice.
            var newPositions = personMapPositions.Where(p => existedPositions.All(personPosition => personPosition.Guid != p.Guid)).ToArray();

            var check = _event.Checks.First(c => c.ProductPositionMap.Guid == map.Guid);
            newPositions.ForEach(position => AddPosition(check, position));
        }

        private void RemovePosition(IPersonPositionViewModel productAndPersonPosition)
        {
            // The row is taken out of the list before it is disposed.
            Positions.Remove(productAndPersonPosition);
            productAndPersonPosition.Dispose();
        }

        private void AddPosition(ICheck check, IProductAndPersonPosition productAndPersonPosition)
        {
            Positions.Add(new PersonPositionViewModel(check, productAndPersonPosition));
        }

        private void OnCheckRemoved(ICheck check)
        {
            var map = check.ProductPositionMap;
            map.Updated -= OnProductPositionMapChanged;
            map.PositionAdded -= OnPositionAdded;

            // ToArray snapshots the lazy query over Positions, because RemovePosition changes
            // Positions, and changing it while enumerating throws.
            Positions.Where(p => p.MapGuid == map.Guid).ToArray().ForEach(RemovePosition);
        }

        private void OnCheckAdded(ICheck check)
        {
            InitCheck(check);
        }

        private void SetIsSharingEqually()
        {
            _isSharingEquallyForAll = GetIsSharingEqually();
        }

        private bool GetIsSharingEqually()
        {
            // An empty Positions gives true.
            return Positions.All(position => position.IsSharingEqually);
        }

        public void Dispose()
        {
            _event.CheckAdded -= OnCheckAdded;
            _event.CheckRemoved -= OnCheckRemoved;

            // Only current checks are unhooked; removed checks were already detached in
            // OnCheckRemoved.
            foreach (var check in _event.Checks)
            {
                check.ProductPositionMap.Updated -= OnProductPositionMapChanged;
                check.ProductPositionMap.PositionAdded -= OnPositionAdded;
            }

            Positions.ForEach(model => model.Dispose());
        }
    }
}
