/*
 * Deletes rows left without a parent, using a caller-supplied SQLite connection and the strings
 * from DataBaseCleanQueryBuilder. CleanAll first removes orphaned persons and checks together with
 * their positions, payments and maps. It then sweeps payments and maps whose check is missing for
 * any other reason, and finally products no position references. No transaction is opened, so each
 * statement takes effect on its own.
 */
using SQLite;

namespace SplitTheBill.Infrastructure.Database
{
   public class DataBaseCleaner
   {
      private readonly SQLiteConnection _connection;

      public DataBaseCleaner( SQLiteConnection connection )
      {
         _connection = connection;
      }

      /// <summary>
      /// Products come last because they become orphaned only once the positions naming them are
      /// gone.
      /// </summary>
      public void CleanAll()
      {
         RemoveUnusedPersons();
         RemoveUnusedChecks();
         RemoveUnusedPayments();
         RemoveUnusedMaps();
         RemoveUnusedProducts();
      }

      public void RemoveUnusedPersons()
      {
         var queryToCleanPersons = DataBaseCleanQueryBuilder.GetQueryToCleanPersons();
         // Query maps the result columns onto Person objects; only Guid is used, passed on in its
         // ToString form.
         foreach ( var person in _connection.Query<Domain.Person>( queryToCleanPersons ) ) 
            RemoveUnusedPerson( person.Guid.ToString() );
      }

      public void RemoveUnusedChecks()
      {
         var queryToCleanChecks = DataBaseCleanQueryBuilder.GetQueryToCleanChecks();
         foreach ( var check in _connection.Query<Domain.Check>( queryToCleanChecks ) ) 
            RemoveUnusedCheck( check.Guid.ToString() );
      }

      public void RemoveUnusedProducts()
      {
         var query = DataBaseCleanQueryBuilder.GetDeleteProductsQuery();
         _connection.Execute( query );
      }

      public void RemoveUnusedPayments()
      {
         var query = DataBaseCleanQueryBuilder.GetDeletePaymentsQuery();
         _connection.Execute( query );
      }

      public void RemoveUnusedMaps()
      {
         var query = DataBaseCleanQueryBuilder.GetDeleteCheckMaps();
         _connection.Execute( query );
      }

      /// <summary>
      /// The person's positions and payments are deleted before the person row.
      /// </summary>
      private void RemoveUnusedPerson( string personGuid )
      {
         var queryToCleanPersonPositions = DataBaseCleanQueryBuilder.GetPersonPositions( personGuid );
         DeletePersonPositions( queryToCleanPersonPositions );

         DeletePersonPayments( personGuid );

         var deletePersonPositions = DataBaseCleanQueryBuilder.GetDeletePersonQuery( personGuid );
         _connection.Execute( deletePersonPositions );
      }

      private void DeletePersonPayments( string personGuid )
      {
         var queryToGetPayments = DataBaseCleanQueryBuilder.GetPersonPayments( personGuid );
         // Each payment is deleted by primary key, one call per row, unlike
         // DeleteAllCheckPayments, which uses a single statement.
         foreach ( var paymentInfo in _connection.Query<Domain.PersonCheckPaymentInfo>( queryToGetPayments ) )
            _connection.Delete<Domain.PersonCheckPaymentInfo>( paymentInfo.Guid );
      }

      private void DeletePersonPositions( string queryToCleanPersonPositions )
      {
         foreach ( var position in _connection.Query<Domain.ProductAndPersonPosition>( queryToCleanPersonPositions ) )
            _connection.Delete<Domain.ProductAndPersonPosition>( position.Guid );
      }

      /// <summary>
      /// Maps with their positions go first, then payments, then the check row itself.
      /// </summary>
      private void RemoveUnusedCheck( string checkGuid )
      {
         DeleteCheckMapsWithProductPositions( checkGuid );
         DeleteAllCheckPayments( checkGuid );
         var queryToCleanCheck = DataBaseCleanQueryBuilder.GetDeleteCheckQuery( checkGuid );
         _connection.Execute( queryToCleanCheck );
      }

      private void DeleteAllCheckPayments( string checkGuid )
      {
         var deleteQuery = DataBaseCleanQueryBuilder.GetDeleteCheckPaymentsQuery( checkGuid );
         _connection.Execute( deleteQuery );
      }

      /// <summary>
      /// For each map of the check, its positions are deleted through MapGuid before the map row.
      /// </summary>
      private void DeleteCheckMapsWithProductPositions( string checkGuid )
      {
         var queryMaps = DataBaseCleanQueryBuilder.GetCheckMap( checkGuid );
         foreach ( var map in _connection.Query<Domain.ProductPositionMap>( queryMaps ) )
         {
            var mapGuid = map.Guid.ToString();
            var deleteProductPositionsQuery = DataBaseCleanQueryBuilder.GetDeleteAllFromPersonPositionsQuery( mapGuid );
            _connection.Execute( deleteProductPositionsQuery );

            var deleteMapQuery = DataBaseCleanQueryBuilder.GetDeleteCheckMapQuery( mapGuid );
            _connection.Execute( deleteMapQuery );
         }
      }
   }
}
