/*
 * Hands out delays one per Next call from a sequence that subclasses supply, and remembers the
 * current and previous bulk action. Once the sequence runs out, Next returns zero.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public abstract class BulkSearchDelayProviderBase : IBulkSearchDelayProvider
{
	protected abstract IEnumerable<TimeSpan> Delays();

	protected BulkActionJson Last { get; private set; } = null;

	protected BulkActionJson Current { get; private set; } = null;

	protected IEnumerator<TimeSpan> Enumerator { get; private set; } = null;

	/// <summary>
	/// Delays is called here, before any derived constructor body has run.
	/// </summary>
	protected BulkSearchDelayProviderBase() => Enumerator = Delays().GetEnumerator();

	public TimeSpan Next(BulkActionJson Current)
	{
		Last = this.Current;
		this.Current = Current;

		var Result = TimeSpan.Zero;

		if (Enumerator.MoveNext())
		{ Result = Enumerator.Current; }

		return Result;
	}
}
