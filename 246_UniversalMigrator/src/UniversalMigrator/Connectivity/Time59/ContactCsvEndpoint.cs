/*
 * Binds the generic CSV endpoint to Legacy.Contact records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class ContactCsvEndpoint : CsvEndpoint<Legacy.Contact> { }
