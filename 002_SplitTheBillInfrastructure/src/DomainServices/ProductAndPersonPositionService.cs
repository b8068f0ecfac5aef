/*
 * Creates and removes the positions that link one product to one person inside a check's
 * product-position map. Each change updates both the position repository and the map object so
 * they stay in step.
 */
using System.Collections.Generic;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure.DomainServices
{
   internal class ProductAndPersonPositionService : IProductAndPersonPositionService
   {
      private readonly IDatabaseContext _databaseContext;

      public ProductAndPersonPositionService( IDatabaseContext databaseContext )
      {
         _databaseContext = databaseContext;
      }

      public void AddIfNeed( IProductAndPersonPosition position )
      {
         _databaseContext.ProductAndPersonPositionRepository.Items.AddIfNeed( position, position.Guid );
      }

      public void AddProductAndPersonPosition( ICheck check, IProduct product, IPerson person )
      {
         // The position is given the owning map's Guid, which is the MapGuid the cleaner later
         // matches on.
         var productPosition = new ProductAndPersonPosition( product, person, check.ProductPositionMap.Guid );
         _databaseContext.ProductAndPersonPositionRepository.Items.Add( productPosition );
         check.ProductPositionMap.AddPosition( productPosition );
      }

      /// <summary>
      /// Callers pass a copied array because this method removes the same entries from the map they
      /// were read from.
      /// </summary>
      public void RemoveProductAndPersonPositions(
         ICheck check,
         IProductAndPersonPosition[] positions )
      {
         foreach ( var position in positions )
            _databaseContext.ProductAndPersonPositionRepository.Items.Remove( position );

         check.ProductPositionMap.RemovePositions( positions );
      }
   }
}
