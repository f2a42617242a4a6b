/*
 * Closes UserFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultUserFieldSet : UserFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
