/*
 * Binds the generic CSV endpoint to Legacy.Payment records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class PaymentCsvEndpoint : CsvEndpoint<Legacy.Payment> { }
