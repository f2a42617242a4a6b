/*
 * Runs a two-phase startup over an ordered list of builder actions. First, every action that can
 * register adds to one Autofac ContainerBuilder, and the container is built once. Then each action
 * that can create resolves an object from that container. Created objects that are Extensions are
 * started one at a time, and StartedExtensions records only those whose start succeeded. Stopping
 * walks that record in reverse, letting each action clean up its instance before the extension
 * itself is stopped; start and stop failures are logged, not thrown.
 */
using System.Collections.Immutable;
using Autofac;
using Autofac.Core.Registration;
using Serilog.Events;

namespace Framework;

public class ExtensionPipeline(ImmutableList<ExtensionPipelineBuilderAction> Actions) : Extension
{
    public ImmutableList<ExtensionPipelineBuilderAction> Actions { get; init; } = Actions;

    /// <summary>
    /// Null until StartAsync has run RegisterAsync; it is assigned nowhere else.
    /// </summary>
    public IContainer Container { get; private set; } = default!;
    
    /// <summary>
    /// Pairs each action with the instance it created, in start order; StopAsync relies on both the
    /// order and the action to reach the stop hook.
    /// </summary>
    public ImmutableList<(ExtensionPipelineBuilderAction Action, object Instance)> StartedExtensions { get; private set; } = ImmutableList.Create<(ExtensionPipelineBuilderAction Action, object Instance)>();

    private async Task RegisterAsync()
    {
        Logger?.Information("Activating Extensions");
        var Builder = new ContainerBuilder();
        foreach (var Action in Actions)
        {
            if (Action is IRegisterAsync x)
            {
                await x.RegisterAsync(Builder, Logger);
            }
        }
        // Built only after every action has registered, so create actions in StartAsync see
        // registrations from all actions, whatever their position in Actions.
        Container = Builder.Build();
    }
    
    protected override async Task StartAsync()
    {
        await RegisterAsync();
        foreach (var Action in Actions)
        {
            if (Action is ICreateAsync x)
            {
                var Instance = await x.CreateAsync(Container, Logger);
                // Objects that are not Extensions are created but never started or tracked, so
                // StopAsync never sees them.
                if (Instance is Extension Extension)
                {
                    // A failed start is not recorded, so StopAsync skips that extension.
                    if (await StartExtensionAsync(Extension, Logger)) StartedExtensions = StartedExtensions.Add((Action, Instance));
                }
            }
        } 
    }

    protected override async Task StopAsync()
    {
        // With A started before B, B is stopped first.
        foreach (var (Action, Instance) in StartedExtensions.Reverse())
        {
            if (Action is IStopAsync x)
            {
                await x.StopAsync(Instance, Logger);
            }
            if (Instance is Extension Extension)
            {
                await StopExtensionAsync(Extension, Logger);
            }
        }
    }
    
    /// <summary>
    /// Returns true only when the start completes; any exception is logged and turned into false,
    /// so one failing extension does not halt the loop in StartAsync.
    /// </summary>
    private static async Task<bool> StartExtensionAsync(Extension Ext, ILogger? Logger)
    {
        var ret = false;
        try
        {
            var TypeName = Ext.GetType().GetFriendlyNameFull();
            Logger?.Information("  Starting {ExtensionType}", TypeName);
            await ExtensionHelpers.StartExtension.InvokeAsync(Ext);
            ret = true;
            Logger?.Information("  Started {ExtensionType}", TypeName);
        }
        catch (Exception E)
        {
            Logger?.Error(E, "An error occurred starting the extension");
        }
        return ret;
    }
    private static async Task<bool> StopExtensionAsync(Extension Ext, ILogger? Logger)
    {
        var ret = false;
        try
        {
            var TypeName = Ext.GetType().GetFriendlyNameFull();
            Logger?.Information("  Stopping {ExtensionType}", TypeName);
            await ExtensionHelpers.StopExtension.InvokeAsync(Ext);
            ret = true;
            Logger?.Information("  Stopped {ExtensionType}", TypeName);
        }
        catch (Exception E)
        {
            Logger?.Error(E, "An error occurred stopping the extension");
        }
        return ret;
    }
}
