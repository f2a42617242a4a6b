/*
 * Defines two ways to identify a matter, by env id or by profile attribute values; each adds its
 * key data to the debugger display text.
 */
using System.Collections.Immutable;
using UniversalMigrator;

namespace UniversalMigrator.Common.IxroNo.NetDocuments;

public abstract record MatterId
    : DisplayRecord
{
}

public record EnvMatterId
    : MatterId
{
    public string EnvId { get; init; } = "";

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(EnvId);
    }
}

public record ProfileAttributeMatterId
    : MatterId
{
    /// <summary>
    /// Defaults to an empty map, so an id created without attributes displays no pairs.
    /// </summary>
    public ImmutableDictionary<long, string> ProfileAttributes { get; init; } = ImmutableDictionary<long, string>.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddNameValue(ProfileAttributes);
    }
}
