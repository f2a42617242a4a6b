/*
 * Binds the generic CSV endpoint to Legacy.MatterNote records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class MatterNoteCsvEndpoint : CsvEndpoint<Legacy.MatterNote> { }
