using System.Runtime.CompilerServices;

namespace System.Net.Http;

/// <summary>
/// Walks numbered pages, from <see cref="StartPage"/> (0 by default) up to <see cref="EndPage"/>
/// when given, fetching up to <see cref="LookAhead"/> pages at once on <see cref="Threads"/> workers
/// (1 by default) and yielding the items in page order. The walk goes on while the pages say so
/// (<see cref="QueryWalker{TRow}.SearchNextPageWhen"/>, by default while a page holds items); pages
/// fetched past the one that ends it are dropped.
/// </summary>
public record ConcurrentPageWalker<TRow> : QueryWalker<TRow>
{
	public int? Threads { get; set; }

	public int? LookAhead { get; set; }

	public int? StartPage { get; set; }

	public int? EndPage { get; set; }

	public Func<GetPageRequest<int>, Task<GetPageResponse<TRow>>> GetPageAsync { get; set; } = null!;

	public override async IAsyncEnumerable<TRow> AsItems([EnumeratorCancellation] CancellationToken Token = default)
	{
		var When = SearchNextPageWhen ?? Http.SearchNextPageWhen.CurrentPageDataIsNonEmpty;
		var Batch = Math.Max(1, Math.Min(Threads ?? 1, LookAhead ?? int.MaxValue));
		var Start = StartPage ?? 0;
		var Ids = new HashSet<object>();

		for (var Page = Start; EndPage is not { } End || Page <= End; Page += Batch)
		{
			var Count = EndPage is { } Last ? Math.Min(Batch, Last - Page + 1) : Batch;

			using var Stop = CancellationTokenSource.CreateLinkedTokenSource(Token);
			var Pages = Enumerable.Range(Page, Count)
				.Select(x => GetPageAsync(new() { Page = x, PageIndex = x - Start, PageSize = PageSizeOrDefault, Token = Stop.Token }))
				.ToList();

			var Continue = false;
			try
			{
				foreach (var Pending in Pages)
				{
					var Response = await Pending.ConfigureAwait(false);

					foreach (var Item in NewItems(Response, Ids))
					{
						yield return Item;
					}

					var Next = WantsNextPage(Response, When);
					if (When == Http.SearchNextPageWhen.Any)
					{
						Continue |= Next;
					}
					else if (!(Continue = Next))
					{
						break;
					}
				}
			}
			finally
			{
				// Pages still being fetched past the end are not wanted.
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
}

/// <summary>
/// A <see cref="ConcurrentPageWalker{TRow}"/> whose items have an id of type TKey.
/// </summary>
public record ConcurrentPageWalker<TKey, TRow> : ConcurrentPageWalker<TRow>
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
