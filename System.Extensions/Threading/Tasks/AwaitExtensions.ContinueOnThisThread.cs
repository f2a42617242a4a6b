using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

/// <summary>
/// The opposite of DefaultAwait: the code after the await runs back on the captured context, e.g.
/// the UI thread that started the task.
/// </summary>
public static partial class AwaitExtensions
{
	public static ConfiguredTaskAwaitable ContinueOnThisThread(this Task This) => This.ConfigureAwait(true);

	public static ConfiguredTaskAwaitable<T> ContinueOnThisThread<T>(this Task<T> This) => This.ConfigureAwait(true);
}
