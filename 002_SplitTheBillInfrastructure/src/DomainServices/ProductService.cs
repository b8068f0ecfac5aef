/*
 * Adds and removes products in a check. Adding a product creates a position for it for each person
 * currently in the event. Removing it drops its positions from the map and the repository before
 * deleting the product row.
 */
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure.DomainServices
{
   internal class ProductService : IProductService
   {
      private readonly IDatabaseContext _databaseContext;
      private readonly IProductAndPersonPositionService _positionService;

      public ProductService( IDatabaseContext databaseContext, IProductAndPersonPositionService positionService )
      {
         _databaseContext = databaseContext;
         _positionService = positionService;
      }

      public void AddIfNeed( IProduct product )
      {
         _databaseContext.ProductRepository.Items.AddIfNeed( product, product.Guid );
      }

      public void AddProduct( IEvent @event, ICheck check, IProduct product )
      {
         // With no persons in the event, the product is stored but gets no positions.
         check.AddProduct( product );
         _databaseContext.ProductRepository.Items.Add( product );

         foreach ( var person in @event.Persons )
            _positionService.AddProductAndPersonPosition( check, product, person );
      }

      public void Remove( ICheck check, IProduct product )
      {
         check.RemoveProduct( product );
         // Matched by reference equality on the interface, so only positions holding this same
         // product instance are removed.
         var positionsToRemove =
            check.ProductPositionMap.Positions.Where( position => position.Product == product ).ToArray();

         _positionService.RemoveProductAndPersonPositions( check, positionsToRemove );

         _databaseContext.ProductRepository.Items.Remove( product );
      }
   }
}
