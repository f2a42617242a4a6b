namespace System;

public static class DisposableExtensions_Aggregate
{
	/// <summary>
	/// One disposable that disposes each of the items, in order, once.
	/// </summary>
	public static IDisposable Aggregate(this IEnumerable<IDisposable> This) => new AggregateDisposable([.. This]);

	private sealed class AggregateDisposable(ImmutableArray<IDisposable> Items) : IDisposable
	{
		private int Disposed;

		public void Dispose()
		{
			if (Interlocked.Exchange(ref Disposed, 1) == 0)
			{
				foreach (var Item in Items)
				{
					Item.Dispose();
				}
			}
		}
	}
}
