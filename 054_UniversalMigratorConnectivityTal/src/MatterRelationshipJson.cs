using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// Relationships between parties for the case
/// </summary>
public record MatterRelationshipJson : JsonRecord<long>
{
	/// <summary>
	/// Projects
	/// </summary>
	public ImmutableArray<JsonRecord<long>>? Projects { get; init; }
}
