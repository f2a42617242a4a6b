namespace UniversalMigrator.Inject.Clio;
#nullable enable

using System.Collections.Immutable;

/// <summary>
/// Represents a result for activity tags
/// </summary>
internal record ActivityTagResultItem : DisplayRecord
{
    /// <summary>
    /// Null means no ids were ever stored; AddItem never stores an empty array.
    /// </summary>
    private readonly ImmutableArray<long>? _Values;

    /// <summary>
    /// The value ids
    /// </summary>
    public ImmutableArray<long>? Values
    {
        get => _Values;
        init => _Values = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Values);
    }
}
