/*
 * Internal contract for starting and stopping an extension asynchronously.
 */
namespace Framework;

internal interface IExtensionInternals
{
    Task StartAsync();
    Task StopAsync();
}
