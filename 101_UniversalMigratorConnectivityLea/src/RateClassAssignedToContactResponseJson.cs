/*
 * Carries a JSON response giving a rate class id and an optional array of its contact assignments.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record RateClassAssignedToContactResponseJson : JsonRecord
{
	public string? RateClassId { get; init; }
	public ImmutableArray<RateClassAssignedToContactJson>? RateClassAssignedToContacts { get; init; }
}
