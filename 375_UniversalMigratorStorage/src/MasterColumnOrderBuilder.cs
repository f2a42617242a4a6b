/*
 * Groups Entity Framework model properties by the table they map to, and hands each one to a
 * per-table column order builder along with its column name split into path segments. Add filters
 * and enriches the properties in one LINQ chain, sorts them, then creates or reuses a builder in
 * the shared Tables dictionary. Repeated Add calls add to the same builders.
 */
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public class MasterColumnOrderBuilder : DisplayClass
{
    /// <summary>
    /// Keys compare case-insensitively, so "Orders" and "orders" share one builder.
    /// </summary>
    public Dictionary<string, ColumnOrderBuilder> Tables { get; } = new(StringComparer.InvariantCultureIgnoreCase);

    public void Add(IEnumerable<IMutableProperty> Values)
    {
        // Skipped: properties with no backing field, and properties whose declaring type has a
        // blank table name. The rest are sorted by table name, then column name, and ToList
        // materializes them before any builder sees them.
        foreach (var pro in Values
                     .Where(x => x.FieldInfo is not null)
                     .Select(x => new
                     {
                         Property = x,
                         Schema = x.DeclaringType.GetSchema()
                     })
                     .Select(a => new
                     {
                         a.Property,
                         a.Schema,
                         TableName = a.Property.DeclaringType.GetTableName()
                     })
                     .Where(a => a.TableName.IsNotBlank())
                     .Select(a => new
                     {
                         a.Property,
                         a.Schema,
                         a.TableName,
                         SID = StoreObjectIdentifier.Table(a.TableName, a.Schema)
                     })
                     .Select(a =>
                     {
                         // Copied to locals because GetColumnName takes the identifier by ref, and
                         // an anonymous-type property cannot be passed by ref.
                         var Property = a.Property;
                         var SID = a.SID;
                         return new
                         {
                             a.Property,
                             a.Schema,
                             a.TableName,
                             ColumnName = Property.GetColumnName(ref SID)
                         };
                     })
                     .Select(a => new
                     {
                         a.Property,
                         a.Schema,
                         a.TableName,
                         a.ColumnName,
                         FullPath = a.ColumnName.SplitUnderscore(StringSplitOptions.RemoveEmptyEntries).ToImmutableArray()
                     })
                     .Select(a => new
                     {
                         a.TableName,
                         a.ColumnName,
                         a.Property,
                         a.FullPath
                     })
                     .OrderBy(a => a.TableName)
                     .ThenBy(a => a.ColumnName)
                     .ToList())
        {
            if (!Tables.TryGetValue(pro.TableName, out var order))
            {
                // A builder is created only the first time a table name is seen.
                order = new FrameColumnOrderBuilder
                {
                    TableName = pro.TableName
                };
                Tables[pro.TableName] = order;
            }

            // The same segment array is passed for both path arguments.
            order.Add(pro.Property, pro.FullPath, pro.FullPath);
        }
    }
}
