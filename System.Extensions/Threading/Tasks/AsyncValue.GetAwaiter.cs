using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

public abstract partial class AsyncValue<T>
{
	/// <summary>
	/// Awaiting the value waits for the load, then gives <see cref="Value"/>.
	/// </summary>
	public TaskAwaiter<T> GetAwaiter() => LoadedValueAsync().GetAwaiter();

	private async Task<T> LoadedValueAsync()
	{
		await WaitForInitializationAsync().ConfigureAwait(false);

		return Value;
	}
}
