/*
 * Wraps one synchronous SQLite connection to the file at the given path. A new database gets every
 * table created. An existing one compares the version in its Settings row with
 * CurrentDatabaseVersion and reruns table creation when they differ. The other methods forward to
 * sqlite-net and SQLiteNetExtensions. These cover plain reads, updates and inserts, and
 * "WithChildren" variants that also write related objects. InsertIfNeed checks the primary key
 * first, so repeated calls add a row only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain;
using SQLite;
using SQLiteNetExtensions.Extensions;

namespace SplitTheBill.Infrastructure.Database
{
    public class CalculatorDatabase : ICalculatorDatabase
    {
        private readonly string _dbPath;

        /// <summary>
        /// Compared with Settings.DatabaseVersion; raising this value makes an existing database
        /// rerun CreateTables on its next open.
        /// </summary>
        public const string CurrentDatabaseVersion = "2";
        private SQLiteConnection _database;

        /// <summary>
        /// With isDatabaseCreated false, tables are created and the version check is skipped. No
        /// Settings row is written here, so a later open with true finds a row only if one was
        /// added meanwhile.
        /// </summary>
        public CalculatorDatabase( string dbPath, bool isDatabaseCreated = false )
        {
            _dbPath = dbPath;
            _database = new SQLiteConnection( dbPath );
            if ( !isDatabaseCreated )
            {
                CreateTables();
                return;
            }

            UpdateDatabaseIfNeed();
        }

        private void UpdateDatabaseIfNeed()
        {
            // Only the first Settings row is read; with none, the crash logger receives an
            // exception and no table is created or updated.
            var settings = _database.Table<Settings>().FirstOrDefault();
            if ( settings == null )
            {
                ApplicationContext.Instance.CrashLogger.Crash(
                   new InvalidOperationException( $"Cannot update database" ) );
                return;
            }

            if ( CurrentDatabaseVersion == settings.DatabaseVersion )
                return;

            // sqlite-net CreateTable creates missing tables and adds missing columns to existing
            // ones, so rerunning it upgrades the schema without dropping rows.
            CreateTables();
            // The new version is written only after the tables exist, so a failure before this
            // point repeats the upgrade on the next open.
            settings.DatabaseVersion = CurrentDatabaseVersion;
            UpdateItemAsync( settings );
        }

        private void CreateTables()
        {
            _database.CreateTable<ProductPositionMap>();
            _database.CreateTable<ProductAndPersonPosition>();
            _database.CreateTable<Product>();
            _database.CreateTable<PersonCheckPaymentInfo>();
            _database.CreateTable<Check>();
            _database.CreateTable<Person>();
            _database.CreateTable<Event>();
            _database.CreateTable<Settings>();
        }

        public List<Event> GetEvents()
        {
            return _database.Table<Event>().ToList();
        }

        /// <summary>
        /// GetAllWithChildren also loads the related objects declared on T.
        /// </summary>
        public List<T> GetItems<T>() where T : new()
        {
            return _database.GetAllWithChildren<T>().ToList();
        }

        public int UpdateItemAsync<T>( T item )
        {
            return _database.Update( item );
        }

        public void UpdateWithChildren<T>( T item )
        {
            _database.UpdateWithChildren( item );
        }

        public void InsertOrReplaceWithChildren<T>( T item )
        {
            // The true argument makes the call recursive, so children of children are inserted or
            // replaced too.
            _database.InsertOrReplaceWithChildren( item, true );
        }

        /// <summary>
        /// An existing row with this key is left as stored; item is inserted only when Find returns
        /// null.
        /// </summary>
        public void InsertIfNeed<T>( T item, object primaryKey ) where T : new()
        {
            if ( _database.Find<T>( primaryKey ) == null )
                Insert( item );
        }

        public void Insert<T>( T item )
        {
            _database.Insert( item );
        }

        public void InsertOrReplace<T>( T item )
        {
            _database.InsertOrReplace( item );
        }

        public void AddItem<T>( T item )
        {
            // Recursive, like InsertOrReplaceWithChildren, so nested children are inserted along
            // with item.
            _database.InsertWithChildren( item, true );
        }

        public int AddItemAsync( Event item )
        {
            return _database.Insert( item );
        }

        /// <summary>
        /// With recursive true, related rows marked for cascade deletion are removed along with the
        /// object.
        /// </summary>
        public void Delete( object objectToDelete, bool recursive = true )
        {
            _database.Delete( objectToDelete, recursive );
        }
    }
}
