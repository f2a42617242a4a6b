/*
 * Holds one country lookup entry from JSON, a numeric CountryId with its CountryName, and shows
 * both in the debugger summary.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactCountryTypeJson : JsonRecord
{
    public long CountryId { get; init; }
    public string CountryName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(CountryId)
        .Data.Add(CountryName)
    ;

    public ContactCountryTypeJson() { }
}
