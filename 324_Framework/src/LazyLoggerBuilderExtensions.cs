/*
 * Returns new builder copies with extra logger factories appended. The builder passed in is left
 * unchanged.
 */
namespace Framework;

using System.Runtime.InteropServices;

public static class LazyLoggerBuilderExtensions
{
#region Methods
	/// <summary>
	/// Flattens several sequences into one array, skipping null sequences, and hands it to the
	/// array overload.
	/// </summary>
	public static LazyLoggerBuilder AppendTargets(this LazyLoggerBuilder This, params IEnumerable<Func<ILogger>>[] Targets) =>
		AppendTargets(This, Targets.WhereIsNotNull().SelectMany(x => x, (_, y) => y).ToArray());

	/// <summary>
	/// Keeps existing targets first and drops null factories. For example, a builder holding [a]
	/// with (b, null) appended yields [a, b].
	/// </summary>
	public static LazyLoggerBuilder AppendTargets(this LazyLoggerBuilder This, params Func<ILogger>[] Targets)
	{
		var list = Targets.WhereIsNotNull().Select(x => x).ToList();
		return This with
		{
			Targets = [..This.Targets.AsSpan(), ..CollectionsMarshal.AsSpan(list)],
		};
	}
#endregion
}
