/*
 * Engine option choosing which contact fields fill a matter's reference code, subject and
 * description.
 */
namespace UniversalMigrator.Extract.TimeSlips;

using UniversalMigrator.Agents;

public record MatterFieldMapping : EngineOption
{
	public ContactField ReferenceCode { get; init; } = MatterFieldMappingDefaults.ReferenceCode;
	public ContactField Subject { get; init; } = MatterFieldMappingDefaults.Subject;
	public ContactField Description { get; init; } = MatterFieldMappingDefaults.Description;
}
