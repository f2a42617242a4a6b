using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

public static class AsyncInitializerAwaiters
{
	/// <summary>
	/// Awaiting a loader (a cache) waits for its load, then gives the loader itself, as awaiting an
	/// <see cref="AsyncValue{T}"/> gives its value.
	/// </summary>
	public static TaskAwaiter<T> GetAwaiter<T>(this T This) where T : AsyncInitializer => LoadedAsync(This).GetAwaiter();

	private static async Task<T> LoadedAsync<T>(T This) where T : AsyncInitializer
	{
		await This.WaitForInitializationAsync().ConfigureAwait(false);

		return This;
	}
}
