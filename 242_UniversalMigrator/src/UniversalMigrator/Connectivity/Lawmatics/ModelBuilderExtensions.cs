/*
 * Configures the Entity Framework model for a storage table. Every table gets Id as its key and a
 * descending index on Updated_At. The raw JSON payload is mapped as an owned type stored in a JSON
 * column.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace UniversalMigrator.Connectivity.Lawmatics;

internal static class ModelBuilderExtensions
{
    #region MapTable()
    /// <summary>
    /// Calls the non-generic overload first, then builds the lambda x =&gt; x.JSON through the
    /// StorageBase&lt;TJson&gt; property. OwnsOne with ToJson then stores that whole object in a
    /// single JSON column of the same table.
    /// </summary>
    public static void MapTable<TStorage, TJson>(this ModelBuilder This)
        where TStorage : StorageBase<TJson>
        where TJson : class
    {
        This.MapTable<TStorage>();

        var JSON = Expression.Parameter(typeof(TStorage), "JSON");
        This.Entity<TStorage>().OwnsOne(
            Expression.Lambda<Func<TStorage, TJson>>(
                Expression.Property(
                    JSON,
                    typeof(StorageBase<TJson>).GetProperty(nameof(StorageBase<TJson>.JSON))!),
                [JSON]),
            x =>
            {
                x.ToJson<TStorage, TJson>();
            });
    }

    /// <summary>
    /// Builds the key and index lambdas by hand from the StorageBase properties, so they work for
    /// any TStorage.
    /// </summary>
    public static void MapTable<TStorage>(this ModelBuilder This)
        where TStorage : StorageBase
    {
        // Id is a string, so its property expression already fits a Func returning object, and no
        // conversion is needed.
        var Id = Expression.Parameter(typeof(TStorage), "Id");
        This.Entity<TStorage>().
            HasKey(
                Expression.Lambda<Func<TStorage, object>>(
                        Expression.Property(
                            Id,
                            typeof(StorageBase).GetProperty(nameof(StorageBase.Id))!),
                        [Id]));

        // Updated_At is DateTimeOffset?, a value type, so it must be boxed with Expression.Convert
        // before the lambda can return object.
        var Name = Expression.Parameter(typeof(TStorage), "Name");
        This.Entity<TStorage>().
            HasIndex(
                Expression.Lambda<Func<TStorage, object>>(
                    Expression.Convert(
                        Expression.Property(
                            Name,
                            typeof(StorageBase).GetProperty(nameof(StorageBase.Updated_At))!),
                        typeof(object)),
                    [Name])).
            IsDescending();
    }
    #endregion
}
