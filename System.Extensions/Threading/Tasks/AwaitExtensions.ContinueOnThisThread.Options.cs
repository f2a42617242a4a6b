using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

public static partial class AwaitExtensions
{
	/// <summary>
	/// Like <see cref="ContinueOnThisThread(Task)"/>, with further await options; the continuation
	/// always comes back on the captured context.
	/// </summary>
	public static ConfiguredTaskAwaitable ContinueOnThisThread(this Task This, ConfigureAwaitOptions Options) => This.ConfigureAwait(Options | ConfigureAwaitOptions.ContinueOnCapturedContext);
}
