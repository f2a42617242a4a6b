using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// CosmoLex "TimeKeeper" type, which represents a staff person responsible for actually logging work records
/// in time tracking ledgers, generating statements, and/or handling the billing on a time tracking ledger.
/// </summary>
public record TimeKeeperJson : JsonBase<string>
{
    /// <summary>
    /// Gets or initializes the name of the time keeper.
    /// </summary>
    public string Name { get; init; } = null!;
    /// <summary>
    /// Gets or initializes the time keeper's initials, in a short form typically suitable for
    /// signatures or work record annotation.
    /// </summary>
    public string Initials { get; init; } = null!;
    /// <summary>
    /// Gets or initializes the last-known email address of this time keeper.
    /// </summary>
    public string EmailAddress { get; init; } = null!;
    /// <summary>
    /// Gets or initializes the currently-assigned or known professional title of the time keeper.
    /// </summary>
    public string Title { get; init; } = null!;
    /// <summary>
    /// Gets or initializes a value indicating whether the time keeper is considered an "active" time keeper.
    /// </summary>
    public bool Active { get; init; }
    /// <summary>
    /// Gets or initializes the default rate at which this time keeper's time is billed or tallied
    /// at.
    /// </summary>
    public decimal Rate { get; init; }
    /// <summary>
    /// Gets or initializes an array of rates for this timekeeper, which may relate to a specific client or
    /// matter.
    /// </summary>
    public ImmutableArray<TimeKeeperRateJson>? TimeKeeperRates { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(EmailAddress);
}
