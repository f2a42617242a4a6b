/*
 * Binds the generic CSV endpoint to Legacy.User records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class UserCsvEndpoint : CsvEndpoint<Legacy.User> { }
