namespace Framework;

/// <summary>
/// Base of the parts that an ExtensionPipeline starts and stops. Subclasses override StartAsync and
/// StopAsync; ExtensionHelpers runs them and records the State.
/// </summary>
public abstract class Extension : IExtensionInternals
{
	/// <summary>
	/// Source of this extension's Logger; without one the extension does not log.
	/// </summary>
	public LogProvider? LogProvider { get; init; }

	/// <summary>
	/// Created on first use, named after the extension's type.
	/// </summary>
	protected ILogger? Logger => field ??= LogProvider?.CreateLogger(GetType());

	public ExtensionState State { get; internal set; } = ExtensionState.Not_Started;

	protected virtual Task StartAsync() => Task.CompletedTask;

	protected virtual Task StopAsync() => Task.CompletedTask;

	Task IExtensionInternals.StartAsync() => StartAsync();

	Task IExtensionInternals.StopAsync() => StopAsync();
}
