/*
 * Closes UserContactFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no
 * members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultUserContactFieldSet : UserContactFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
