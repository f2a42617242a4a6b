using System.Runtime.CompilerServices;

namespace System.Net.Http;

/// <summary>
/// Walks a date range window by window: <see cref="Range"/> is cut into windows that each start
/// where the one before ends and end at <see cref="GetNext"/> of their start (one month by default),
/// the last one at the range's end; no range, no windows. Up to <see cref="LookAhead"/> windows are
/// fetched at once on <see cref="Threads"/> workers (1 by default), and the items are yielded in
/// window order; an item seen in an earlier window (by id) is skipped. Every window is fetched
/// whether the one before held items or not; a missing page (null values) ends the walk.
/// </summary>
public record ConcurrentDateRangeWalker<TRow> : QueryWalker<TRow>
{
	public int? Threads { get; set; }

	public int? LookAhead { get; set; }

	public DateRange? Range { get; set; }

	public Func<DateTimeOffset, DateTimeOffset> GetNext { get; set; } = x => x.AddMonths(1);

	public Func<GetPageRequest<DateRange>, Task<GetPageResponse<TRow>>> GetPageAsync { get; set; } = null!;

	public override async IAsyncEnumerable<TRow> AsItems([EnumeratorCancellation] CancellationToken Token = default)
	{
		var Batch = Math.Max(1, Math.Min(Threads ?? 1, LookAhead ?? int.MaxValue));
		var Ids = new HashSet<object>();
		var Windows = GetWindows().ToList();

		for (var Index = 0; Index < Windows.Count; Index += Batch)
		{
			using var Stop = CancellationTokenSource.CreateLinkedTokenSource(Token);
			var Pages = Windows.Skip(Index).Take(Batch)
				.Select((x, i) => GetPageAsync(new() { Page = x, PageIndex = Index + i, PageSize = PageSizeOrDefault, Token = Stop.Token }))
				.ToList();

			var Continue = true;
			try
			{
				foreach (var Pending in Pages)
				{
					var Response = await Pending.ConfigureAwait(false);

					foreach (var Item in NewItems(Response, Ids))
					{
						yield return Item;
					}

					if (Response.Values is null)
					{
						Continue = false;
						break;
					}
				}
			}
			finally
			{
				// Windows still being fetched past the end are not wanted.
				Stop.Cancel();
				foreach (var Pending in Pages)
				{
					_ = Pending.ContinueWith(x => x.Exception, TaskScheduler.Default);
				}
			}

			if (!Continue)
			{
				break;
			}
		}
	}

	private IEnumerable<DateRange> GetWindows()
	{
		if (Range is { } Whole)
		{
			for (var From = Whole.From; From < Whole.Till;)
			{
				var Next = GetNext(From);
				var Till = Next < Whole.Till ? Next : Whole.Till;
				yield return new() { From = From, Till = Till };
				From = Till;
			}
		}
	}
}

/// <summary>
/// A <see cref="ConcurrentDateRangeWalker{TRow}"/> whose items have an id of type TKey.
/// </summary>
public record ConcurrentDateRangeWalker<TRow, TKey> : ConcurrentDateRangeWalker<TRow>
{
	private Func<TRow, TKey>? KeyOf;

	public new Func<TRow, TKey>? GetId
	{
		get => KeyOf;
		set
		{
			KeyOf = value;
			base.GetId = value is null ? null : x => value(x);
		}
	}
}
