/*
 * Shared shape of a legacy activity row keyed by a long id, covering matter, user, category,
 * optional invoice, billing flag, timing, money figures and timestamps. Concrete records supply
 * the parsing and listing, and the debugger display appends the description to what the base
 * record shows.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

#nullable enable

internal abstract record Activity : LegacyRecord<long>
{
    /// <summary>
    /// The concrete parsers fill this through ActivityTypes.Parse, so unrecognised source text
    /// arrives as Unknown.
    /// </summary>
    public required ActivityType Type { get; init; }

    public required string MatterId { get; init; }

    public required string UserId { get; init; }

    public required string ActivityCategoryId { get; init; }

    public required long? InvoiceId { get; init; }

    public required bool Billable { get; init; }

    public required DateTime Date { get; init; }

    public required TimeSpan Duration { get; init; }

    public required decimal Units { get; init; }

    public required decimal Rate { get; init; }

    public required decimal Charged { get; init; }

    public required string Description { get; init; }

    public required DateTime Created_At { get; init; }

    public required DateTime Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data
               .Add(Description);
}
