/*
 * Keeps a check, its product-position map, positions and payments consistent between the in-memory
 * event and the repositories. AddCheckToEvent attaches a new check, then gives each current event
 * member a position per product and a payment. AddPersonToCheck does the same for one person.
 * AddIfNeed re-registers an already built check without adding rows whose Guid is present. Remove
 * deletes dependents before the check.
 */
using System;
using System.Linq;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public class CheckService : ICheckService
    {
        private readonly IDatabaseContext _databaseContext;
        private readonly IProductService _productService;
        private readonly IProductAndPersonPositionService _productPositionService;

        public CheckService( IDatabaseContext databaseContext, 
            IProductService productService, 
            IProductAndPersonPositionService productPositionService )
        {
            _databaseContext = databaseContext;
            _productService = productService;
            _productPositionService = productPositionService;
        }

        /// <summary>
        /// Each item is added only if its Guid is not yet stored, so repeated calls add only
        /// missing rows. The check's products are not registered here.
        /// </summary>
        public void AddIfNeed( ICheck check )
        {
            _databaseContext.CheckRepository.Items.AddIfNeed( check, check.Guid );
            var map = check.ProductPositionMap;
            _databaseContext.ProductPositionMapRepository.Items.AddIfNeed( map, map.Guid );
            foreach ( var position in map.Positions )
                _productPositionService.AddIfNeed( position );

            foreach ( var payment in check.Payments )
                _databaseContext.PersonCheckPaymentInfoRepository.Items.AddIfNeed( payment, payment.Guid );
        }

        public void AddCheckToEvent( IEvent @event, ICheck check )
        {
            @event.AddCheck( check );
            _databaseContext.CheckRepository.Items.Add( check );
            _databaseContext.ProductPositionMapRepository.Items.Add( check.ProductPositionMap );

            // With no persons in the event, the check gets a map but no positions or payments.
            foreach ( var person in @event.Persons ) 
                AddPersonToCheck( check, person );
        }

        /// <summary>
        /// For a check with 3 products this adds 3 positions, one per product, and 1 payment for
        /// the person.
        /// </summary>
        public void AddPersonToCheck( ICheck check, IPerson person )
        {
            foreach ( var product in check.Products )
                _productPositionService.AddProductAndPersonPosition( check, product, person );

            AddPaymentInfo( check, person );
        }

        private void AddPaymentInfo( ICheck check, IPerson person )
        {
            var info = new PersonCheckPaymentInfo( person, check );
            _databaseContext.PersonCheckPaymentInfoRepository.Items.Add( info );
            check.AddPayment( info );
        }

        /// <summary>
        /// Order: payments, positions, the map, products, then the check row.
        /// </summary>
        public void Remove( IEvent @event, ICheck check )
        {
            @event.RemoveCheck( check.Guid );

            foreach ( var paymentInfo in check.Payments )
                _databaseContext.PersonCheckPaymentInfoRepository.Items.Remove( paymentInfo );

            // ToArray takes a snapshot because the call removes these same positions from the map
            // collection.
            _productPositionService.RemoveProductAndPersonPositions( check, check.ProductPositionMap.Positions.ToArray() );
            _databaseContext.ProductPositionMapRepository.Items.Remove( check.ProductPositionMap );
            // Copied because ProductService.Remove calls check.RemoveProduct, changing Products
            // during the loop.
            foreach ( var product in check.Products.ToArray() )
                _productService.Remove( check, product );

            _databaseContext.CheckRepository.Items.Remove( check );
        }
    }
}
