namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    /// <summary>
    /// Requests the task grid's activity list, all rows in one page.
    /// </summary>
    public class ActivityEndpoint(ApiClient ApiClient)
             : JsonEndpoint<ActivityListJson>(ApiClient, @"/Services/MainGridService.svc/GetActivityList?key=TaskList:TaskGrid&method=GetActivityList&parameters=%7B%22pageSize%22:-1%7D");
}
