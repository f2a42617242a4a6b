/*
 * Binds the generic CSV endpoint to Legacy.ExpenseActivity records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class ExpenseActivityCsvEndpoint : CsvEndpoint<Legacy.ExpenseActivity> { }
