/*
 * Binds the generic CSV endpoint to Legacy.PaymentAllocation records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class PaymentAllocationCsvEndpoint : CsvEndpoint<Legacy.PaymentAllocation> { }
