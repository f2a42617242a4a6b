/*
 * Pairs the contact CSV export path with AccountCsv rows for the given ApiClient.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    public class AccountCsvEndpoint(ApiClient ApiClient)
             : CsvEndpoint<AccountCsv>(ApiClient, @"/contact/export_csv");
}
