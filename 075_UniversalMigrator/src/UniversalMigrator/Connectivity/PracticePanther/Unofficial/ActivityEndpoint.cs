namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    /// <summary>
    /// Requests page index 0 with up to 100 rows, ordered by name ascending.
    /// </summary>
    public class ActivityEndpoint(ApiClient ApiClient)
             : JsonEndpoint<ActivityListJson>(ApiClient, @"/contact/gridList3?count=100&orderby=name%20asc&pageIndex=0&isTrustAccounting=false");
}
