/*
 * Record holding an immutable map from string keys to untyped values; Items stays null when not
 * set.
 */
using System.Collections.Immutable;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Wix;

public record ExtendedFieldsJson : DisplayRecord
{
	public ImmutableDictionary<string, object>? Items { get; init; }
}
