/*
 * Binds the generic CSV endpoint to Legacy.TimeActivity records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class TimeActivityCsvEndpoint : CsvEndpoint<Legacy.TimeActivity> { }
