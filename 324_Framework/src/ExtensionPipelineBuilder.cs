/*
 * Immutable fluent builder that collects pipeline actions in call order. Each method returns a
 * copy of the record with one more action appended and leaves the original unchanged, so a shared
 * base builder can be branched without the branches affecting each other. Build hands the finished
 * list to an ExtensionPipeline, where all registrations run before any creation.
 */
using System.Collections.Immutable;
using Autofac;
using Autofac.Builder;
using Autofac.Features.ResolveAnything;

namespace Framework;

public record ExtensionPipelineBuilder
{
    public ImmutableList<ExtensionPipelineBuilderAction> Actions { get; init; } = ImmutableList.Create<ExtensionPipelineBuilderAction>();

    public ExtensionPipelineBuilder Register(ExtensionPipelineBuilderAction Action) => this with { Actions = Actions.Add(Action) };
    public ExtensionPipelineBuilder RegisterInstance<T>(T Instance) where T: class => Register(new RegisterInstanceExtensionPipelineBuilderAction(Instance, false));
    public ExtensionPipelineBuilder RegisterAction(Action<ContainerBuilder> Configure) => Register(new CustomRegistrationExtensionPipelineBuilderAction(Configure));
    public ExtensionPipelineBuilder RegisterType<T>() => RegisterType(typeof(T));
    public ExtensionPipelineBuilder RegisterType(params IEnumerable<Type> Types) => Register(new RegisterTypesExtensionPipelineBuilderAction(Types));
    public ExtensionPipelineBuilder RegisterTypesAs<TInterface>(IEnumerable<Type> Types) => RegisterTypesAs(Types, [typeof(TInterface)]);
    public ExtensionPipelineBuilder RegisterTypesAs(IEnumerable<Type> Types, IEnumerable<Type> As) => Register(new RegisterTypesAsExtensionPipelineBuilderAction(Types, As));
    /// <summary>
    /// Chains the given functions: with f then g, the result is g(f(this)), so included setups
    /// append their actions in the order given.
    /// </summary>
    public ExtensionPipelineBuilder Include(params IEnumerable<Func<ExtensionPipelineBuilder, ExtensionPipelineBuilder>> Actions) => Actions.EmptyIfNull().ToImmutableArray().WhereIsNotNull().Aggregate(this, (c, f) => f(c));
    public ExtensionPipelineBuilder Start<T>() => Start(typeof(T));
    public ExtensionPipelineBuilder Start(Type Type) => Register(new StartTypeExtensionPipelineBuilderAction(Type));
    /// <summary>
    /// T is registered as a single instance, so the object resolved and started here is the same
    /// one other components receive.
    /// </summary>
    public ExtensionPipelineBuilder RegisterAndStart<T>() => RegisterType<T>().Start<T>();
    /// <summary>
    /// Nothing runs yet; registration and creation happen only when the pipeline starts.
    /// </summary>
    public ExtensionPipeline Build(LogProvider LogProvider) => new ExtensionPipeline(Actions) { LogProvider = LogProvider };
}
