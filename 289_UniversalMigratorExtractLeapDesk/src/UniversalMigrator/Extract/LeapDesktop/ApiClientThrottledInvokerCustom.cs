/*
 * A throttled invoker that hands every call to its configured action queue, which sets when the
 * call runs.
 */
using UniversalMigrator.Connectivity.LeapDesktop;
namespace UniversalMigrator.Extract.LeapDesktop;
internal class ApiClientThrottledInvokerCustom
    : ApiClientThrottledInvoker
{
    public required Action_Queue Limiter { get; set; }
    public override Task<TOutput> InvokeAsync<TOutput>(Func<Task<TOutput>> GetValue)
    {
        return Limiter.InvokeAsync(GetValue);
    }
}
