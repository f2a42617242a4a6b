/*
 * Generic page envelope whose Paging holds Next and Previous navigation, each with an After cursor
 * and a Link. Filter requests turn their optional After, Limit and Properties into query
 * parameters on a caller-supplied UriBuilder.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record PageResponseJson<TJson>
    : DisplayRecord
{
    public ImmutableArray<TJson>? Results { get; init; }

    public PagingJson? Paging { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // A null Results is shown as a count of zero.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddCount(Results?.Length ?? 0, nameof(Results));
    }
}

public record PagingJson
    : DisplayRecord
{
    public NavigationJson? Next { get; init; }

    public NavigationJson? Previous { get; init; }
}

public record NavigationJson
    : DisplayRecord
{
    public string? After { get; init; }

    public string? Link { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(After, nameof(After))
            .Postfix.Add(Link);
    }
}

public record TypeFilterRequestJson
    : FilterRequestJson
{
    /// <summary>
    /// The inherited ApplyTo does not write Type into the query.
    /// </summary>
    public required string Type { get; init; }
}

public record FilterRequestJson
    : DisplayRecord
{
    public string? After { get; init; }

    public long? Limit { get; init; }

    public ImmutableArray<string>? Properties { get; init; }

    /// <summary>
    /// Mutates Target and returns the same instance, so calls can be chained; Endpoint is not read
    /// here. Each parameter is added only when its value is set.
    /// </summary>
    public virtual UriBuilder ApplyTo(Endpoint Endpoint, UriBuilder Target)
    {
        if (After.IsNotBlank())
        {
            Target.WithParameter("after", After);
        }

        if (Limit is long LimitValue)
        {
            // For example, a Limit of 100 adds limit=100.
            Target.WithParameter("limit", $"{LimitValue}");
        }

        // A non-null empty array still matches here and adds a properties parameter.
        if (Properties is ImmutableArray<string> PropertiesValue)
        {
            Target.WithParameter("properties", PropertiesValue.JoinComma());
        }

        return Target;
    }
}
