/*
 * Contract for creating an object asynchronously from a built Autofac container, with a logger.
 */
using Autofac;

namespace Framework;

public interface ICreateAsync
{
    Task<object> CreateAsync(IContainer Container, ILogger Logger);
}
