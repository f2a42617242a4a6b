/*
 * Concrete argument requests, each producing query key/value pairs through GetArgs and adding its
 * data to the debugger display. Skip and Take emit their count as text under separate keys.
 * Include emits its comma-joined field string, and Aggregate yields the pairs of its children in
 * order.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record SkipArgRequest : ArgRequest
{
    public override IEnumerable<(string Key, string Value)> GetArgs()
    {
        // The count is emitted as its decimal text; for example, Count 200 yields the pair
        // (Keys.SkipCount, "200").
        yield return (Keys.SkipCount, $"{Count}");
    }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Count);
    }

    public required int Count { get; init; }
}

public record TakeArgRequest : ArgRequest
{
    public override IEnumerable<(string Key, string Value)> GetArgs()
    {
        yield return (Keys.MaxItems, $"{Count}");
    }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Count);
    }

    public required int Count { get; init; }
}

public record AggregateArgRequest : ArgRequest
{
    public override IEnumerable<(string Key, string Value)> GetArgs()
    {
        // A null Children array yields no pairs, and nested aggregates flatten because each
        // child's GetArgs is expanded in place.
        return Children
            .EmptyIfNull()
            .SelectMany(x => x.GetArgs());
    }

    public required ImmutableArray<ArgRequest>? Children { get; init; }
}

public record IncludeArgRequest : ArgRequest
{
    public override IEnumerable<(string Key, string Value)> GetArgs()
    {
        yield return (Keys.Includes, Fields);
    }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Fields);
    }

    public required string Fields { get; init; }
}
