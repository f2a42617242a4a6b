/*
 * Binds the generic CSV endpoint to Legacy.ContactNote records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class ContactNoteCsvEndpoint : CsvEndpoint<Legacy.ContactNote> { }
