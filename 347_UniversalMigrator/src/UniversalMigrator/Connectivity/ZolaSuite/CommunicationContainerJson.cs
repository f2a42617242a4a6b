/*
 * Wraps one deserialized page of communications. CommList is nullable, so readers must handle a
 * response that has no list.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record CommunicationContainerJson : JsonRecord
{
	public ImmutableArray<CommunicationJson>? CommList { get; init; }
}
