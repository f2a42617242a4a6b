/*
 * Engine option choosing which contact fields supply a contact's reference code and full name.
 */
namespace UniversalMigrator.Extract.TimeSlips;

using UniversalMigrator.Agents;

public record ContactFieldMapping : EngineOption
{
	public ContactField ReferenceCode { get; init; } = ContactFieldMappingDefaults.ReferenceCode;
	public ContactField FullName { get; init; } = ContactFieldMappingDefaults.FullName;
}
