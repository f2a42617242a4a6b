/*
 * Closes PaymentFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no
 * members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPaymentFieldSet : PaymentFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
