using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO for a country entry. Includes the country's ISO alpha-2 and alpha-3 codes, short/long names,
/// and the list of region/state/province entries valid for that country.
/// </summary>
public record CountryEnumerationJson : JsonBase<long>
{
    /// <summary>
    /// The short (display) name of the country.
    /// </summary>
	[JsonPropertyName("shortName")]
    [Display("Short Name", Statuses.EquivalentPreview)]
    public required string ShortName { get; init; } = "";

    /// <summary>
    /// The full country name, e.g. "United States of America".
    /// </summary>
    [JsonPropertyName("longName")]
    [Display("Long Name", Statuses.EquivalentPreview)]
    public required string LongName { get; init; } = "";

    /// <summary>
    /// The ISO 3166-1 alpha-2 code for this country, e.g. "US".
    /// </summary>
    [JsonPropertyName("isoAlpha2Code")]
    [Display("ISO Alpha 2", Statuses.EquivalentPreview)]
    public required string IsoAlpha2Code { get; init; } = "";

    /// <summary>
    /// The ISO 3166-1 alpha-3 code for this country, e.g. "USA".
    /// </summary>
    [JsonPropertyName("isoAlpha3Code")]
    [Display("ISO Alpha 3", Statuses.EquivalentPreview)]
    public required string IsoAlpha3Code { get; init; } = "";

    /// <summary>
    /// The list of states/provinces/regions valid for this country.
    /// </summary>
    [JsonPropertyName("states")]
    [Display("States", Statuses.EquivalentPreview)]
    public ImmutableList<StateEnumerationJson> States { get; init; } = [];

	/// <summary>
	/// Shows the long name after the base display, not the ISO codes or short name. The name and
	/// code properties are required yet also default to empty strings, so the defaults only matter
	/// for instances built by a path that bypasses the required check.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
       base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.LongName);
}
