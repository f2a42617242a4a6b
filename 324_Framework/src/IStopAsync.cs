/*
 * Contract for stopping a given instance asynchronously, returning an object.
 */
namespace Framework;

public interface IStopAsync
{
    Task<object> StopAsync(object Instance, ILogger Logger);
}
