using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Base JSON DTO for reference-data entries. Each row carries both the underlying key and a
/// human-readable label; subclasses define the type of the key.
/// </summary>
/// <typeparam name="TKey">The type of the underlying enumeration key (long for integer codes, string for string codes).</typeparam>
public record EnumerationJson<TKey> : JsonBase<TKey>
{
    /// <summary>
    /// The human-readable label for this entry.
    /// </summary>
    public string Label { get; init; } = "";

	/// <summary>
	/// Appends the label after the base key display. The label carries no JSON name attribute and
	/// defaults to an empty string, so an entry whose label was absent from the payload shows an
	/// empty label rather than null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
       base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Label);
}
