/*
 * Contract for adding registrations to an Autofac container builder asynchronously, with a logger.
 */
using Autofac;

namespace Framework;

public interface IRegisterAsync
{
    Task RegisterAsync(ContainerBuilder Builder, ILogger Logger);
}
