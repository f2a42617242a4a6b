/*
 * Closes PhoneNumberFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no
 * members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPhoneNumberFieldSet : PhoneNumberFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
