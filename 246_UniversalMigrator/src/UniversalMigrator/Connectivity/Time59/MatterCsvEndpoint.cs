/*
 * Binds the generic CSV endpoint to Legacy.Matter records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class MatterCsvEndpoint : CsvEndpoint<Legacy.Matter> { }
