/*
 * Matter custom field definition that adds nothing to the shared base record.
 */
namespace UniversalMigrator.Connectivity.LeadDocket;

public record MatterCustomFieldDefinitionJson : CustomFieldDefinitionJson;
