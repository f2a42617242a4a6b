/*
 * Closes PostalAddressFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no
 * members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPostalAddressFieldSet : PostalAddressFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
