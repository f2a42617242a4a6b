/*
 * Closes PaymentAllocationFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding
 * no members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPaymentAllocationFieldSet : PaymentAllocationFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
