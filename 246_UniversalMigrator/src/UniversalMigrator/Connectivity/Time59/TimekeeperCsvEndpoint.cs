/*
 * Binds the generic CSV endpoint to Legacy.Timekeeper records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class TimekeeperCsvEndpoint : CsvEndpoint<Legacy.Timekeeper> { }
