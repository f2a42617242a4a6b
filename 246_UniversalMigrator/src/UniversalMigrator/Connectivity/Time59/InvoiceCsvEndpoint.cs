/*
 * Binds the generic CSV endpoint to Legacy.Invoice records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class InvoiceCsvEndpoint : CsvEndpoint<Legacy.Invoice> { }
