/*
 * Link record for custom field definitions, adding nothing to JsonLinks.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomFieldDefinitionJsonLinks : JsonLinks;
