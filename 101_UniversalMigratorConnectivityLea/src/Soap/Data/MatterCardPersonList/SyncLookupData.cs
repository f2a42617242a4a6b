using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

/// <summary>
/// One lookup table: values keyed by string, plus a LastRowVersion number; Values defaults to the
/// shared empty immutable dictionary.
/// </summary>
public record SyncLookupData<TValue> : DisplayRecord
{
    public long LastRowVersion { get; init; }

    public ImmutableDictionary<string, TValue> Values { get; init; } = ImmutableDictionary<string, TValue>.Empty;

    /// <summary>
    /// The debugger display ends with the number of entries in Values.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Postfix.AddCount(Values);
}
