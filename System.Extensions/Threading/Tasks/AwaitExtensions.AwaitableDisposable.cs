using System.Runtime.CompilerServices;
using Nito.AsyncEx;

namespace System.Threading.Tasks;

public static partial class AwaitExtensions
{
	/// <summary>
	/// A lock's awaitable (e.g. <c>AsyncLock.LockAsync()</c>), awaited the default way.
	/// </summary>
	public static ConfiguredTaskAwaitable<T> DefaultAwait<T>(this AwaitableDisposable<T> This) where T : IDisposable => This.ConfigureAwait(false);
}
