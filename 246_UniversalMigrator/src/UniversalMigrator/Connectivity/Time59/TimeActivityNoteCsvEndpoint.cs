/*
 * Binds the generic CSV endpoint to Legacy.TimeActivityNote records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class TimeActivityNoteCsvEndpoint : CsvEndpoint<Legacy.TimeActivityNote> { }
