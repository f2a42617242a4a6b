/*
 * Immutable record describing an interest group. It holds compounding settings, grace-day rules, a
 * status code and a list of dated rates. Each rate is a RateDateJson that also carries its own
 * group id. The debugger summary shows the status and name.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

public record InterestGroupJson : JsonBase
{
    public required bool CalcInterestFromGraceDate { get; init; }

    public required long CompoundFrequency { get; init; }

    public required string CompoundFrequencyEnum { get; init; } = "";

    public required string Description { get; init; } = "";

    public required long GraceDaysAllowed { get; init; }

    public required string Name { get; init; } = "";

    /// <summary>
    /// Each entry names a rate id and a group id; the list starts empty by default.
    /// </summary>
    public required ImmutableList<RateDateJson> RateDates { get; init; } = [];

    public required long Status { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Status.Add(Status).Data.Add(Name);
}
