/*
 * Meta block of a response, naming the api, version and action and giving paging counts (total,
 * page, limit) as optional numbers.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ResponseJsonMeta : JsonRecord
{
    public string? Api { get; init; }

    public string? Version { get; init; }

    public string? Action { get; init; }

    public long? Total { get; init; }

    public long? Page { get; init; }

    public long? Limit { get; init; }

    /// <summary>
    /// Debugger display adds only Version, through the Data section, paired with the fixed
    /// expression string passed as the second argument.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .AddExpression(Version, "neVs1Fnu5");
    }
}
