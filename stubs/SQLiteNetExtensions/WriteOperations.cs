// Stand-in for the SQLiteNetExtensions package's extension methods (not served by NuGet): reads,
// inserts and deletes follow the relationship attributes as far as their cascade reaches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensions.Extensions
{
    /// <summary>
    /// Maps relationship properties onto plain sqlite-net calls by reflection. A relationship
    /// property is found by its RelationshipAttribute, and its row type is the property type or,
    /// for a generic type, its first type argument. The linking column is the property whose
    /// ForeignKeyAttribute names the other type. Inserts and updates first copy keys into these
    /// foreign-key properties, then store the item, then its children. GetAllWithChildren keeps one
    /// map from type and primary key to object, so a row reached twice, or through a cycle, becomes
    /// the same instance and has its children read only once.
    /// </summary>
    public static class WriteOperations
    {
        public static List<T> GetAllWithChildren<T>(this SQLiteConnection connection) where T : new()
        {
            var loaded = new Dictionary<(Type, object), object>();
            var items = connection.Table<T>().ToList();
            foreach (var item in items)
            {
                loaded[(typeof(T), PrimaryKey(connection, item))] = item;
            }
            foreach (var item in items)
            {
                ReadChildren(connection, item, loaded);
            }
            return items;
        }

        public static void InsertWithChildren(this SQLiteConnection connection, object item, bool recursive = false)
        {
            LinkChildren(connection, item);
            connection.Insert(item);
            WriteChildren(connection, item, recursive);
        }

        public static void InsertOrReplaceWithChildren(this SQLiteConnection connection, object item, bool recursive = false)
        {
            LinkChildren(connection, item);
            connection.InsertOrReplace(item);
            WriteChildren(connection, item, recursive);
        }

        public static void UpdateWithChildren(this SQLiteConnection connection, object item)
        {
            LinkChildren(connection, item);
            connection.Update(item);
            foreach (var (property, relationship) in Relationships(item.GetType()))
            {
                if (!(relationship is ManyToOneAttribute))
                {
                    foreach (var child in Children(property.GetValue(item)))
                    {
                        connection.Update(child);
                    }
                }
            }
        }

        public static void Delete(this SQLiteConnection connection, object item, bool recursive)
        {
            var type = item.GetType();
            var key = PrimaryKey(connection, item);
            foreach (var (property, relationship) in Relationships(type))
            {
                if (!recursive || relationship is ManyToOneAttribute || !relationship.CascadeOperations.HasFlag(CascadeOperation.CascadeDelete))
                {
                    continue;
                }
                var childType = ChildType(property);
                foreach (var child in RowsPointingTo(connection, childType, type, key))
                {
                    connection.Delete(child, true);
                }
            }
            connection.Delete(key, connection.GetMapping(type));
        }

        private static void ReadChildren(SQLiteConnection connection, object item, Dictionary<(Type, object), object> loaded)
        {
            var type = item.GetType();
            foreach (var (property, relationship) in Relationships(type))
            {
                if (!relationship.CascadeOperations.HasFlag(CascadeOperation.CascadeRead))
                {
                    continue;
                }
                var childType = ChildType(property);
                List<object> children;
                if (relationship is ManyToOneAttribute)
                {
                    var foreignKey = ForeignKey(type, childType).GetValue(item);
                    var child = loaded.TryGetValue((childType, foreignKey), out var known) ? known : connection.Find(foreignKey, connection.GetMapping(childType));
                    children = child == null ? new List<object>() : new List<object> { child };
                }
                else
                {
                    children = RowsPointingTo(connection, childType, type, PrimaryKey(connection, item))
                        .Select(row => loaded.TryGetValue((childType, PrimaryKey(connection, row)), out var known) ? known : row)
                        .ToList();
                }

                var unread = children.Where(child => loaded.TryAdd((childType, PrimaryKey(connection, child)), child)).ToList();
                foreach (var child in unread)
                {
                    ReadChildren(connection, child, loaded);
                }

                if (relationship is OneToManyAttribute)
                {
                    var list = (IList)Activator.CreateInstance(property.PropertyType);
                    children.ForEach(child => list.Add(child));
                    property.SetValue(item, list);
                }
                else
                {
                    property.SetValue(item, children.FirstOrDefault());
                }
            }
        }

        private static void WriteChildren(SQLiteConnection connection, object item, bool recursive)
        {
            foreach (var (property, relationship) in Relationships(item.GetType()))
            {
                if (!relationship.CascadeOperations.HasFlag(CascadeOperation.CascadeInsert))
                {
                    continue;
                }
                foreach (var child in Children(property.GetValue(item)))
                {
                    if (recursive)
                    {
                        connection.InsertOrReplaceWithChildren(child, true);
                    }
                    else
                    {
                        connection.InsertOrReplace(child);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the foreign keys: the parent's key into its one-to-many and one-to-one children,
        /// a many-to-one parent's key into the item.
        /// </summary>
        private static void LinkChildren(SQLiteConnection connection, object item)
        {
            var type = item.GetType();
            foreach (var (property, relationship) in Relationships(type))
            {
                var childType = ChildType(property);
                foreach (var child in Children(property.GetValue(item)))
                {
                    if (relationship is ManyToOneAttribute)
                    {
                        ForeignKey(type, childType).SetValue(item, PrimaryKey(connection, child));
                    }
                    else
                    {
                        ForeignKey(childType, type).SetValue(child, PrimaryKey(connection, item));
                    }
                }
            }
        }

        private static IEnumerable<object> RowsPointingTo(SQLiteConnection connection, Type childType, Type parentType, object key)
        {
            var mapping = connection.GetMapping(childType);
            var column = mapping.FindColumnWithPropertyName(ForeignKey(childType, parentType).Name);
            return connection.Query(mapping, $"select * from \"{mapping.TableName}\" where \"{column.Name}\" = ?", key);
        }

        private static IEnumerable<(PropertyInfo, RelationshipAttribute)> Relationships(Type type)
        {
            return type.GetProperties()
                .Select(property => (property, property.GetCustomAttribute<RelationshipAttribute>()))
                .Where(pair => pair.Item2 != null);
        }

        private static Type ChildType(PropertyInfo property)
        {
            var type = property.PropertyType;
            return type.IsGenericType ? type.GetGenericArguments()[0] : type;
        }

        private static IEnumerable<object> Children(object value)
        {
            if (value == null)
            {
                return Enumerable.Empty<object>();
            }
            return value is IEnumerable list ? list.Cast<object>() : new[] { value };
        }

        private static PropertyInfo ForeignKey(Type type, Type foreignType)
        {
            return type.GetProperties().First(property => property.GetCustomAttribute<ForeignKeyAttribute>()?.ForeignType == foreignType);
        }

        private static object PrimaryKey(SQLiteConnection connection, object item)
        {
            return connection.GetMapping(item.GetType()).PK.GetValue(item);
        }
    }
}
