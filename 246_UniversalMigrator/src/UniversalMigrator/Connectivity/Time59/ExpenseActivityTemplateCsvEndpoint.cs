/*
 * Binds the generic CSV endpoint to Legacy.ExpenseActivityTemplate records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class ExpenseActivityTemplateCsvEndpoint : CsvEndpoint<Legacy.ExpenseActivityTemplate> { }
