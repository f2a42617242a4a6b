using System.Reflection;

namespace System.Threading.Tasks;

/// <summary>
/// An object that loads itself once, in the background, after the initializers it depends on.
/// </summary>
public interface IAsyncInitializer
{
	/// <summary>
	/// The state of the load; Created while it has not been started.
	/// </summary>
	TaskStatus Status { get; }

	/// <summary>
	/// The initializers that must finish loading before this one starts.
	/// </summary>
	IEnumerable<IAsyncInitializer> GetDependencies();

	/// <summary>
	/// Starts the load on the first call and waits until it is done; a failed load throws here on
	/// every call.
	/// </summary>
	Task WaitForInitializationAsync(CancellationToken Token = default);
}

/// <summary>
/// Runs <see cref="InitializeAsync"/> once, after every dependency has finished loading.
/// </summary>
public abstract class AsyncInitializer : IAsyncInitializer
{
	private readonly Lazy<Task> Initialization;

	protected AsyncInitializer()
	{
		Initialization = new(() => Task.Run(RunAsync), LazyThreadSafetyMode.ExecutionAndPublication);
	}

	public TaskStatus Status => Initialization.IsValueCreated ? Initialization.Value.Status : TaskStatus.Created;

	/// <summary>
	/// By default the initializers that this object's properties hold, e.g. the caches an agent's
	/// cache is given.
	/// </summary>
	public virtual IEnumerable<IAsyncInitializer> GetDependencies()
	{
		var Properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(x => x.GetIndexParameters().Length == 0 && x.GetMethod is not null && x.PropertyType.IsAssignableTo(typeof(IAsyncInitializer)));

		foreach (var Property in Properties)
		{
			if (Property.GetValue(this) is IAsyncInitializer Value && !ReferenceEquals(Value, this))
				yield return Value;
		}
	}

	public Task WaitForInitializationAsync(CancellationToken Token = default) => Initialization.Value.WaitAsync(Token);

	/// <summary>
	/// Loads this object; runs once, after the dependencies.
	/// </summary>
	protected virtual Task InitializeAsync() => Task.CompletedTask;

	private async Task RunAsync()
	{
		foreach (var Dependency in GetDependencies().Distinct().ToList())
			await Dependency.WaitForInitializationAsync().ConfigureAwait(false);

		await InitializeAsync().ConfigureAwait(false);
	}
}
