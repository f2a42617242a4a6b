/*
 * Gives each custom-field definition endpoint the same CustomFieldDefinitionJson type.
 */
namespace UniversalMigrator.Connectivity.Keap;

public abstract class CustomFieldDefinitionEndpoint : JsonEndpoint<CustomFieldDefinitionJson>;
