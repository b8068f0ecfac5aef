/*
 * Builds the raw SQL used by DataBaseCleaner to find and delete orphaned rows. These are persons
 * and checks whose event is gone, and payments, product-position maps and products no longer
 * referenced by their parent. Table and column names are hard-coded and must match the names the
 * ORM gives the domain tables. Per-row queries embed a GUID as a quoted text literal after
 * doubling its single quotes. The three bulk deletes take no argument and use "not in" subqueries.
 */
namespace SplitTheBill.Infrastructure.Database
{
   public static class DataBaseCleanQueryBuilder
   {
      /// <summary>
      /// Selects each person whose EventGuid is absent from Events.Guid. A person with a NULL
      /// EventGuid is not returned, because NULL NOT IN (...) evaluates to NULL.
      /// </summary>
      public static string GetQueryToCleanPersons()
      {
         const string event_table_name = "Events";
         const string persons_table_name = "Persons";
         const string persons_event_guid = "EventGuid";
         const string event_guid = "Guid";

         var queryToCleanPersons = "select * from " + persons_table_name + " where " + persons_event_guid + " not in (select " + event_guid + " from " + event_table_name + ")";
         return queryToCleanPersons;
      }

      /// <summary>
      /// Matches by text, so rows are found only when PersonGuid holds exactly the passed string,
      /// such as the Guid.ToString form DataBaseCleaner sends.
      /// </summary>
      public static string GetPersonPositions( string personGuid )
      {
         const string personPositionTableName = "ProductAndPersonPositions";
         const string personGuidName = "PersonGuid";

         var queryToCleanPersonPositions =  "select * from " + personPositionTableName + " where " + personGuidName + " = '" + Escape( personGuid ) + "'";
         return queryToCleanPersonPositions;
      }

      public static string GetPersonPayments( string personGuid )
      {
         const string paymentsTableName = "PersonCheckPaymentInfos";
         const string personGuidName = "PersonGuid";

         var queryToGetPaymentInfos = "select * from " + paymentsTableName + " where " + personGuidName + " = '" + Escape( personGuid ) + "'";
         return queryToGetPaymentInfos;
      }

      /// <summary>
      /// Deletes through the person's own Guid column, not EventGuid.
      /// </summary>
      public static string GetDeletePersonQuery( string personGuid )
      {
         const string personTableName = "Persons";
         const string personGuidName = "Guid";

         var deletePersonPositions = "delete from " + personTableName + " where " +personGuidName + " = '" + Escape( personGuid ) + "'";
         return deletePersonPositions;
      }

      /// <summary>
      /// Same shape as GetQueryToCleanPersons: checks whose EventGuid matches no event, with NULL
      /// EventGuid rows likewise excluded.
      /// </summary>
      public static string GetQueryToCleanChecks()
      {
         const string event_table_name = "Events";
         const string checks_table_name = "Checks";
         const string checks_event_guid = "EventGuid";
         const string event_guid = "Guid";

         var queryToCleanChecks = "select * from " + checks_table_name + " where " + checks_event_guid + " not in (select " + event_guid + " from " + event_table_name + ")";
         return queryToCleanChecks;
      }

      /// <summary>
      /// The map table name here is singular, unlike the pluralised table names used elsewhere in
      /// this class.
      /// </summary>
      public static string GetCheckMap( string checkGuid )
      {
         const string mapTableName = "ProductPositionMap";
         const string checkGuidName = "CheckGuid";
         var queryMaps = "select * from " + mapTableName + " where "+checkGuidName + " = '" + Escape( checkGuid ) + "'";
         return queryMaps;
      }

      /// <summary>
      /// Removes every position belonging to one map, linked through MapGuid, so the map can be
      /// deleted afterwards without leftovers.
      /// </summary>
      public static string GetDeleteAllFromPersonPositionsQuery( string checkMapGuid )
      {
         const string positionTableName = "ProductAndPersonPositions";
         const string mapGuidName = "MapGuid";
         var deleteProductPositionsQuery = "delete from " + positionTableName + " where " +mapGuidName+ " = '"+Escape( checkMapGuid )+"'";
         return deleteProductPositionsQuery;
      }

      public static string GetDeleteCheckMapQuery( string checkMapGuid )
      {
         const string mapTableName = "ProductPositionMap";
         const string mapGuidName = "Guid";
         var deleteMapQuery = "delete from " + mapTableName + " where " + mapGuidName + " = '" + Escape( checkMapGuid ) + "'";
         return deleteMapQuery;
      }

      /// <summary>
      /// One statement removes all payments of a check, matched through CheckGuid.
      /// </summary>
      public static string GetDeleteCheckPaymentsQuery( string checkGuid )
      {
         const string table = "PersonCheckPaymentInfos";
         const string checkGuidName = "CheckGuid";
         var deleteQuery = "delete from " + table + " where " + checkGuidName + " = '" + Escape( checkGuid ) + "'";
         return deleteQuery;
      }

      public static string GetDeleteCheckQuery( string checkGuid )
      {
         const string checkTableName = "Checks";
         const string checkGuidName = "Guid";
         var queryToCleanCheck = "delete from " + checkTableName + " where " + checkGuidName + " = '" + Escape( checkGuid ) + "'";
         return queryToCleanCheck;
      }

      /// <summary>
      /// Removes products that no position references. It only catches products freed by earlier
      /// position deletes if it runs after them.
      /// </summary>
      public static string GetDeleteProductsQuery()
      {
         const string productsTableName = "Products";
         const string positionsTableName = "ProductAndPersonPositions";
         const string positionGuid = "ProductGuid";
         const string productGuid = "Guid";

         const string query = "delete from " + productsTableName + " where " +
                              productGuid +
                              " not in (select " + positionGuid + " from " + positionsTableName + ")";
         return query;
      }

      /// <summary>
      /// Payments whose CheckGuid no longer matches any check.
      /// </summary>
      public static string GetDeletePaymentsQuery()
      {
         const string paymentsTableName = "PersonCheckPaymentInfos";
         const string checkTableName = "Checks";
         const string checkGuid = "Guid";
         const string paymentGuid = "CheckGuid";

         const string query = "delete from " + paymentsTableName + " where " +
                              paymentGuid +
                              " not in (select " + checkGuid + " from " + checkTableName + ")";
         return query;
      }

      /// <summary>
      /// Maps whose CheckGuid no longer matches any check.
      /// </summary>
      public static string GetDeleteCheckMaps()
      {
         const string mapsTable = "ProductPositionMap";
         const string checkTableName = "Checks";
         const string checkGuid = "Guid";
         const string mapGuid = "CheckGuid";

         const string query = "delete from " + mapsTable + " where " +
                              mapGuid +
                              " not in (select " + checkGuid + " from " + checkTableName + ")";
         return query;
      }

      /// <summary>
      /// Doubling quotes keeps the value inside the literal: a'b becomes a''b. A null value stays
      /// null, and concatenation turns it into an empty literal ''.
      /// </summary>
      private static string Escape( string value )
      {
         return value?.Replace( "'", "''" );
      }
   }
}
