/*
 * Binds the generic CSV endpoint to Legacy.FeeActivity records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class FeeActivityCsvEndpoint : CsvEndpoint<Legacy.FeeActivity> { }
