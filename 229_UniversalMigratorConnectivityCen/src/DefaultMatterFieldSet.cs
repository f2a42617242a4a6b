/*
 * Closes MatterFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no
 * members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultMatterFieldSet : MatterFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
