/*
 * Defines the actions a pipeline runs. Most implement IRegisterAsync to add Autofac registrations
 * during the registration phase. StartTypeExtensionPipelineBuilderAction implements ICreateAsync
 * to resolve a type from the built container so the pipeline can start it. Instance and type
 * registrations expose the service as itself, as each implemented interface and as each type from
 * AllBaseTypes, while RegisterTypesAs exposes only the listed service types. These registrations
 * are single instance, so every resolve of one returns the same object.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Autofac;
using Autofac.Features.ResolveAnything;
using Microsoft.Extensions.DependencyModel;
using Microsoft.Extensions.DependencyModel.Resolution;

namespace Framework;

public record ExtensionPipelineBuilderAction : DisplayRecord;
public record RegisterAllOtherTypesExtensionPipelineBuilderAction : ExtensionPipelineBuilderAction, IRegisterAsync
{
    public Task RegisterAsync(ContainerBuilder Builder, ILogger? Logger)
    {
        // Lets the container resolve any concrete type that has no explicit registration, building
        // a new object for each dependency instead of sharing one.
        Builder.RegisterSource(new AnyConcreteTypeNotAlreadyRegisteredSource().WithRegistrationsAs(x => x.InstancePerDependency()));
        return Task.CompletedTask;
    }
}
public record RegisterInstanceExtensionPipelineBuilderAction(object Instance, bool Start) : ExtensionPipelineBuilderAction, IRegisterAsync
{
    public Task RegisterAsync(ContainerBuilder Builder, ILogger? Logger)
    {
        var FriendlyName = Instance.GetType().GetFriendlyNameFull();
        Logger?.Information("  Registering {v1}", FriendlyName);
        var IB = Builder.RegisterInstance(Instance).AsSelf().AsImplementedInterfaces().SingleInstance();
        // Adds each type from AllBaseTypes as a further service, on top of self and interfaces.
        foreach(var x in Instance.GetType().AllBaseTypes())
        {
            IB.As(x);
        }
        return Task.CompletedTask;
    }
}
public record RegisterTypesExtensionPipelineBuilderAction : ExtensionPipelineBuilderAction, IRegisterAsync
{
    /// <summary>
    /// Copies the sequence into a new array, so later changes to the caller's collection are not
    /// seen.
    /// </summary>
    public RegisterTypesExtensionPipelineBuilderAction(IEnumerable<Type> Types) => this.Types = [.. Types];

    public ImmutableArray<Type> Types { get; init; }

    public Task RegisterAsync(ContainerBuilder Builder, ILogger? Logger)
    {
        foreach(var x in Types)
        {
            Logger?.Information("  Registering {v1}", x.GetFriendlyName());
            var IB = Builder.RegisterType(x).AsSelf().AsImplementedInterfaces().SingleInstance();
            foreach(var y in x.AllBaseTypes())
            {
                IB.As(y);
            }
        }
        return Task.CompletedTask;
    }
}
public record RegisterTypesAsExtensionPipelineBuilderAction : ExtensionPipelineBuilderAction, IRegisterAsync
{
    public RegisterTypesAsExtensionPipelineBuilderAction(IEnumerable<Type> Types, IEnumerable<Type> As)
    {
        this.Types = [.. Types];
        this.As = [.. As];
    }

    public ImmutableArray<Type> Types { get; init; }
    public ImmutableArray<Type> As { get; init; }

    public Task RegisterAsync(ContainerBuilder Builder, ILogger? Logger)
    {
        foreach(var x in Types)
        {
            Logger?.Information("  Registering {v1}", x.GetFriendlyName());
            // Each type is exposed only as the listed services, not as itself; if two types share
            // a service, both are registered under it.
            Builder.RegisterType(x).As(As.ToArray()).SingleInstance();
        }
        return Task.CompletedTask;
    }
}
public record StartTypeExtensionPipelineBuilderAction(Type Type) : ExtensionPipelineBuilderAction, ICreateAsync
{
    /// <summary>
    /// Resolve runs synchronously inside the task; an exception from it reaches StartAsync through
    /// the await, where it is not caught.
    /// </summary>
    public async Task<object> CreateAsync(IContainer Container, ILogger? Logger) => Container.Resolve(Type);
}
