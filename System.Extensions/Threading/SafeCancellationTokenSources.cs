namespace System.Threading;

public static class SafeCancellationTokenSources
{
	/// <summary>
	/// A source that is cancelled when any of the given tokens is; null tokens are skipped, and
	/// with none it is cancelled only by itself.
	/// </summary>
	public static SafeCancellationTokenSource CreateLinkedTokenSource(params IEnumerable<CancellationToken?> Tokens)
	{
		CancellationToken[] Linked = [.. Tokens.WhereIsNotNull()];
		var Source = Linked.Length == 0 ? new CancellationTokenSource() : CancellationTokenSource.CreateLinkedTokenSource(Linked);
		return new SafeCancellationTokenSource(Source);
	}
}
