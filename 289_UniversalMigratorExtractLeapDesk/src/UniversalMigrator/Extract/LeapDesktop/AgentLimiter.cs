/*
 * A request queue that uses the agent defaults when given an unset limit, and otherwise behaves
 * like its base queue.
 */
namespace UniversalMigrator.Extract.LeapDesktop;
internal class AgentLimiter
    : Http_Requests_Per_Window_Queue
{
    public AgentLimiter(Http_Requests_Per_Window Limit) : base(Limit)
    {
    }
    protected override Http_Requests_Per_Window GetActualLimit(Http_Requests_Per_Window Limit)
    {
        var Result = Limit;
        // An unset limit becomes 30 requests per minute before the base class adjusts it further.
        if (Result.IsDefault())
        {
            Result = new Http_Requests_Per_Window()
            {
                Limit = AgentLimiterOptions.DefaultLimit,
                Window = AgentLimiterOptions.DefaultWindow
            };
        }
        Result = base.GetActualLimit(Result);
        return Result;
    }
}
