/*
 * Engine option choosing which contact field identifies duplicate contacts, defaulting to the
 * contact Id.
 */
namespace UniversalMigrator.Extract.TimeSlips;

using UniversalMigrator.Agents;

public record ContactDeduplicatorMapping : EngineOption
{
	public ContactField DeduplicateBy { get; init; } = ContactDeduplicatorMappingDefaults.DeduplicateBy;
}
