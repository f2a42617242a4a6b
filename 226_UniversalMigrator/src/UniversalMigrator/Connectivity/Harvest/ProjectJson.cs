/*
 * Holds one project as init-only values, with a client reference, optional start and end dates and
 * an optional rate; its debugger display adds only the name to the base display.
 */
using System;
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record ProjectJson: JsonBase
{
    public string? Name { get; init; }
    public string? Code { get; init; }
    public DateTimeOffset? Starts_On { get; init; }
    public DateTimeOffset? Ends_On { get; init; }
    public bool Is_Billable { get; init; }
    public bool Is_Fixed_Fee { get; init; }
    public string? Notes { get; init; }
    public IdReference<CompanyJson>? Client { get; init; }
    /// <summary>
    /// Nullable, so an absent rate stays distinct from a rate of zero.
    /// </summary>
    public decimal? Hourly_Rate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
