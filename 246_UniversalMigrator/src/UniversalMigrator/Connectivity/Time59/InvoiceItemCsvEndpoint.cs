/*
 * Binds the generic CSV endpoint to Legacy.InvoiceItem records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class InvoiceItemCsvEndpoint : CsvEndpoint<Legacy.InvoiceItem> { }
