/*
 * Closes LinkedNameFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no
 * members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultLinkedNameFieldSet : LinkedNameFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
