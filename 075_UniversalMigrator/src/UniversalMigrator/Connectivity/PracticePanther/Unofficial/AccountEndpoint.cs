/*
 * Pairs the contact grid query with AccountListJson; its URL asks for page 0, 100 rows, ordered by
 * name ascending.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    public class AccountEndpoint(ApiClient ApiClient)
             : JsonEndpoint<AccountListJson>(ApiClient, @"/contact/gridList3?count=100&orderby=name%20asc&pageIndex=0&isTrustAccounting=false");
}
