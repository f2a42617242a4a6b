/*
 * Closes PotentialNewClientFieldSet over DefaultFieldDefinition and DefaultOptionDefinition,
 * adding no members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPotentialNewClientFieldSet : PotentialNewClientFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
