/*
 * Measures how many stored reference ids in each table point at rows that exist. GetLinks walks
 * the schema and, for each mapped named or polymorphic relationship, uses reflection to close a
 * generic builder over the runtime packet types. The result is a delegate that takes a
 * MigrationDbContext and yields metric rows. InvokeInternalAsync opens one context, runs every
 * delegate in order, collects the rows and yields a single MetricResult. Named links give one row
 * per id column, checked against a fixed target table; polymorphic links give one row per type
 * name found in the type column.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.LinkValidation.Agents;

internal class MetricAgent : Agent<Include_Any>
{
    /// <summary>
    /// Called once per invocation; the context it returns is disposed when the enumeration ends.
    /// </summary>
    public required Func<MigrationDbContext> ContextFactory { protected get; init; }

    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        await using var Context = ContextFactory.Invoke();

        // Only builds delegates; no database work happens until each one is invoked in the loop
        // below.
        List<Func<MigrationDbContext, IEnumerable<MetricItem>>> Links = GetLinks();
        var Metrics = new List<MetricItem>();

        // The logged Index comes from WithCounts, and Links.Count is the total.
        foreach ((int Index, Func<MigrationDbContext, IEnumerable<MetricItem>> Func) in Links.WithCounts())
        {
            Token.ThrowIfCancellationRequested();

            AgentLogger.Information("Metric {Index}/{Count}", Index, Links.Count);

            // GetLinkInternal and GetPolyLinkInternal are iterators, so their queries run here
            // inside AddRange. That is while Context is still open, which is why the rows are
            // materialised before disposal.
            Metrics.AddRange(Func.Invoke(Context));
        }

        // Yielded once, after all delegates ran; the spread copies the list into the immutable
        // array.
        yield return new MetricResult
        {
            Metrics = [.. Metrics]
        };

        await Task.CompletedTask.ConfigureAwait(false);
    }

    private static List<Func<MigrationDbContext, IEnumerable<MetricItem>>> GetLinks()
    {
        var Links = new List<Func<MigrationDbContext, IEnumerable<MetricItem>>>();

        foreach (MigrationDbContextTypeInfo Table in MigrationDbContextSchema.Tables)
        {
            // Every named relationship of the table becomes at most one delegate, each producing
            // one metric row.
            foreach (NamedRelationshipPropertyPath NamedRelationship in MigrationDbContextSchema.GetNamedRelationships(Table.FrameType).ToList())
            {
                // Nav.Id required
                if (!IsMapped(NamedRelationship.IdPath))
                    continue;

                // Type
                Type TFrom = Table.PacketType;
                // The destination is fixed by the schema, so every id in this column is checked
                // against one table.
                Type TTo   = NamedRelationship.Destination.PacketType;

                // Builds a frame-to-id access along the IdPath, passed on as the id selector for
                // the generic builder.
                Expression                               GetId = System.Linq.Expressions.ExpressionExtensions.CreatePropertyAccessExpression(Table.FrameType, NamedRelationship.IdPath);
                Func<MigrationDbContext, IEnumerable<MetricItem>>? Make  = TryGetLink(TFrom, TTo, GetId);

                if (Make is not null)
                    Links.Add(Make);
            }

            // Polymorphic relationships need both an id path and a type path, and the target table
            // is chosen per row by the type value.
            foreach (PolymorphicRelationshipPropertyPath PolymorphicRelationship in MigrationDbContextSchema.GetPolymorphicRelationships(Table.FrameType).ToList())
            {
                // Nav.Id required
                if (!IsMapped(PolymorphicRelationship.IdPath) || !IsMapped(PolymorphicRelationship.TypePath))
                    continue;

                // Type
                Type TFrom = Table.PacketType;

                Expression                               GetId   = System.Linq.Expressions.ExpressionExtensions.CreatePropertyAccessExpression(Table.FrameType, PolymorphicRelationship.IdPath);
                Expression                               GetType = System.Linq.Expressions.ExpressionExtensions.CreatePropertyAccessExpression(Table.FrameType, PolymorphicRelationship.TypePath);
                Func<MigrationDbContext, IEnumerable<MetricItem>>? Make    = TryGetPolyLink(TFrom, GetId, GetType);

                if (Make is not null)
                    Links.Add(Make);
            }
        }

        return Links;
    }

    /// <summary>
    /// A property marked [NotMapped] has no column, so a query through it could not be translated.
    /// Any such property on the path excludes the link. An empty path counts as mapped.
    /// </summary>
    private static bool IsMapped(IEnumerable<PropertyInfo> Path)
    {
        return Path.All(x => x.GetCustomAttribute<NotMappedAttribute>() == null);
    }

    #region Normal Links

    /// <summary>
    /// Finds the GetLink overload with two generic parameters and closes it over the runtime types,
    /// because TFrom and TTo are only known as Type values here. It returns null only when no such
    /// method is found.
    /// </summary>
    private static Func<MigrationDbContext, IEnumerable<MetricItem>>? TryGetLink(Type TFrom, Type TTo, Expression GetId)
    {
        Func<MigrationDbContext, IEnumerable<MetricItem>>? Result = null;

        MethodInfo? Method = typeof(MetricAgent).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
                                                .Where(x => x.Name == nameof(GetLink))
                                                .Where(x => x.GetGenericArguments()
                                                             .Length ==
                                                            2)
                                                .FirstOrDefault();

        if (Method is not null)
            Result = Method.MakeGenericMethod(TFrom, TTo)
                           .Invoke(null, [GetId]) as Func<MigrationDbContext, IEnumerable<MetricItem>>;

        return Result;
    }

    /// <summary>
    /// Returns a closure, so the expression is captured now and the queries wait until a context is
    /// supplied.
    /// </summary>
    private static Func<MigrationDbContext, IEnumerable<MetricItem>> GetLink<TFrom, TTo>(Expression<Func<Frame<TFrom>, string?>> GetId) where TFrom : Packet, new() where TTo : Packet, new()
    {
        return (MigrationDbContext x) => GetLinkInternal<TFrom, TTo>(x, GetId);
    }

    /// <summary>
    /// Example for ids null, "", "a", "a", "b", where only "a" exists in the target: Count 5, Empty
    /// 2, Valid 2, Broken 1, ValidIds 1, BrokenIds 1.
    /// </summary>
    private static IEnumerable<MetricItem> GetLinkInternal<TFrom, TTo>(MigrationDbContext Context,
                                                                       Expression<Func<Frame<TFrom>, string?>> GetId) where TFrom : Packet, new() where TTo : Packet, new()
    {
        // One query per column. Each value is tagged Blank (null, or empty as the store writes an
        // unset id) and Valid (matches an Id in the target table), then grouped, so at most three
        // groups come back.
        var Grouped = Context.Set<Frame<TFrom>>()
                             .Select(GetId)
                             .Select(x => new
                             {
                                 Blank = string.IsNullOrEmpty(x),
                                 Valid = x != null && Context.Set<Frame<TTo>>().Any(y => y.Id == x)
                             })
                             .GroupBy(x => new { x.Blank, x.Valid })
                             .Select(x => new { x.Key.Blank, x.Key.Valid, Count = x.Count() })
                             .ToList();

        // The same test over the distinct non-blank ids, so a missing target that many rows share
        // counts once.
        var GroupedIds = Context.Set<Frame<TFrom>>()
                                .Select(GetId)
                                .Where(x => !string.IsNullOrEmpty(x))
                                .Distinct()
                                .Select(x => new { Valid = Context.Set<Frame<TTo>>().Any(y => y.Id == x) })
                                .GroupBy(x => x.Valid)
                                .Select(x => new { Valid = x.Key, Count = x.Count() })
                                .ToList();

        // Only one row is yielded. Unknown fields are zero because the target table is fixed.
        yield return new MetricItem
        {
            Source_Table = MigrationDbContextTables.GetTableNameForPacket<TFrom>(),
            From_Column_Id = Context.GetColumnName(GetId),
            To_Table = MigrationDbContextTables.GetTableNameForPacket<TTo>(),
            To_Table_IsUnknown = false,
            Link_Count = Grouped.Sum(x => (long)x.Count),
            Link_IsEmpty = Grouped.Where(x => x.Blank).Sum(x => (long)x.Count),
            Link_IsValid = Grouped.Where(x => x.Valid).Sum(x => (long)x.Count),
            Link_IsBroken = Grouped.Where(x => !x.Blank && !x.Valid).Sum(x => (long)x.Count),
            Link_IsUnknown = 0,
            Link_ValidIds = GroupedIds.Where(x => x.Valid).Sum(x => (long)x.Count),
            Link_BrokenIds = GroupedIds.Where(x => !x.Valid).Sum(x => (long)x.Count),
            Link_UnknownIds = 0
        };
    }

    #endregion

    #region Polymorphic Links

    /// <summary>
    /// This is the polymorphic counterpart of TryGetLink: it closes GetPolyLink over the source
    /// type only, since targets are resolved per row from the type column.
    /// </summary>
    private static Func<MigrationDbContext, IEnumerable<MetricItem>>? TryGetPolyLink(Type TFrom,
                                                                                     Expression GetId,
                                                                                     Expression GetType)
    {
        Func<MigrationDbContext, IEnumerable<MetricItem>>? Result = null;

        MethodInfo? Method = typeof(MetricAgent).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
                                                .Where(x => x.Name == nameof(GetPolyLink))
                                                .Where(x => x.GetGenericArguments()
                                                             .Length ==
                                                            1)
                                                .FirstOrDefault();

        if (Method is not null)
            Result = Method.MakeGenericMethod(TFrom)
                           .Invoke(null, [GetId, GetType]) as Func<MigrationDbContext, IEnumerable<MetricItem>>;

        return Result;
    }

    /// <summary>
    /// As with GetLink, the closure defers all querying until a context is passed in.
    /// </summary>
    private static Func<MigrationDbContext, IEnumerable<MetricItem>> GetPolyLink<TFrom>(Expression<Func<Frame<TFrom>, string?>> GetId,
                                                                                        Expression<Func<Frame<TFrom>, string?>> GetType) where TFrom : Packet, new()
    {
        return (MigrationDbContext x) => GetPolyLinkInternal(x, GetId, GetType);
    }

    private static IEnumerable<MetricItem> GetPolyLinkInternal<TFrom>(MigrationDbContext Context,
                                                                       Expression<Func<Frame<TFrom>, string?>> GetId,
                                                                       Expression<Func<Frame<TFrom>, string?>> GetType) where TFrom : Packet, new()
    {
        // AsExpandable lets LinqKit inline the GetType and GetId expressions into the query, so EF
        // translates the whole grouping to SQL. Only per-(type, blank) counts come back.
        var Grouped = Context.Set<Frame<TFrom>>()
                             .AsExpandable()
                             .Select(x => new { Type = GetType.Invoke(x), Blank = string.IsNullOrEmpty(GetId.Invoke(x)) })
                             .GroupBy(x => new { x.Type, x.Blank })
                             .Select(x => new { x.Key.Type, x.Key.Blank, Count = x.Count() })
                             .ToList();

        // Regroups in memory by type alone. Example: groups (X, blank 2) and (X, non-blank 8)
        // become Type X, Count 10, Blank 2.
        var Metrics = Grouped.GroupBy(x => x.Type)
                             .Select(g => new
                             {
                                 Type = g.Key,
                                 Count = g.Sum(x => (long)x.Count),
                                 Blank = g.Where(x => x.Blank).Sum(x => (long)x.Count)
                             })
                             .ToList();

        // The parameterless Set<T>() overload, later closed over a frame type found at run time.
        MethodInfo Method = typeof(DbContext).GetMethod(nameof(DbContext.Set), Type.EmptyTypes)!;

        foreach (var Metric in Metrics)
        {
            // Rows with no type name (null or empty) are counted in no metric, so they drop out of
            // every figure.
            if (string.IsNullOrEmpty(Metric.Type))
                continue;

            // Copied to a local string so the query expressions below capture a plain value for
            // the comparison.
            string TypeName = Metric.Type;

            // The type column stores the table name, so the target table is found by matching
            // TableName. If no table matches, Valid stays 0 and every non-blank row counts as
            // Unknown.
            Type? FrameType = MigrationDbContextSchema.Tables
                                                      .Where(x => x.TableName == TypeName)
                                                      .Select(x => x.FrameType)
                                                      .FirstOrDefault();

            // Distinct non-blank ids of this type, for the id counts.
            long Ids = Context.Set<Frame<TFrom>>()
                              .AsExpandable()
                              .Where(x => GetType.Invoke(x) == TypeName && !string.IsNullOrEmpty(GetId.Invoke(x)))
                              .Select(x => GetId.Invoke(x))
                              .Distinct()
                              .LongCount();

            // These stay zero when no table matches the type name.
            long Valid = 0;
            long ValidIds = 0;

            if (FrameType is not null)
            {
                // The target set as an IQueryable. Its Expression is embedded in the Any call so
                // the existence check becomes a subquery in the same statement.
                var Targets = (IQueryable)Method.MakeGenericMethod(FrameType).Invoke(Context, null)!;

                ParameterExpression Id = Expression.Parameter(typeof(string), "id");
                ParameterExpression Y  = Expression.Parameter(FrameType, "y");

                // Builds y => y.Id == id for a frame type known only at run time.
                // Queryable.Any over the target set then gives a translatable existence test.
                LambdaExpression Match = Expression.Lambda(Expression.Equal(Expression.Property(Y, nameof(Frame<>.Id)), Id), Y);

                // Gives id => Queryable.Any(targets, y => y.Id == id). The Quote is needed because
                // Queryable.Any takes its predicate as an expression tree, not a delegate.
                Expression<Func<string?, bool>> Exists = Expression.Lambda<Func<string?, bool>>(Expression.Call(typeof(Queryable),
                                                                                                               nameof(Queryable.Any),
                                                                                                               [FrameType],
                                                                                                               Targets.Expression,
                                                                                                               Expression.Quote(Match)),
                                                                                               Id);

                // This counts only rows of this type whose id exists in the target table. A null
                // id cannot equal an Id in SQL, so blanks never add to Valid.
                var ValidRows = Context.Set<Frame<TFrom>>()
                                       .AsExpandable()
                                       .Where(x => GetType.Invoke(x) == TypeName && Exists.Invoke(GetId.Invoke(x)));

                // Valid and ValidIds are two separate queries over the same filter: the row count,
                // and the count of distinct matching ids.
                Valid = ValidRows.LongCount();
                ValidIds = ValidRows.Select(x => GetId.Invoke(x)).Distinct().LongCount();
            }

            // Unknown means the stored type name matches no table, so neither Valid nor Broken can
            // be judged.
            bool IsUnknown = FrameType is null;

            // Example: 10 rows of a known type, 2 blank, 5 valid gives Broken 3 and Unknown 0. If
            // the type were unknown, it gives Broken 0 and Unknown 8. Id counts split the same
            // way.
            yield return new MetricItem
            {
                Source_Table = MigrationDbContextTables.GetTableNameForPacket<TFrom>(),
                From_Column_Id = Context.GetColumnName(GetId),
                To_Table = TypeName,
                To_Table_IsUnknown = IsUnknown,
                Link_Count = Metric.Count,
                Link_IsEmpty = Metric.Blank,
                Link_IsValid = Valid,
                Link_IsBroken = IsUnknown ? 0 : Metric.Count - Valid - Metric.Blank,
                Link_IsUnknown = IsUnknown ? Metric.Count - Metric.Blank : 0,
                Link_ValidIds = ValidIds,
                Link_BrokenIds = IsUnknown ? 0 : Ids - ValidIds,
                Link_UnknownIds = IsUnknown ? Ids : 0
            };
        }
    }

    #endregion
}
