using System.Runtime.CompilerServices;

namespace System.Net.Http;

/// <summary>
/// Walks a tree of nodes (e.g. key ranges of a table), fetching up to <see cref="Threads"/> nodes at
/// once (1 by default): each node gives a page of items and the nodes still to read beneath it. An
/// item already yielded (by id) is skipped. Enumerate it, or <see cref="QueryWalker{TRow}.AsItems"/>.
/// </summary>
public abstract record ConcurrentNodeWalker<TRow> : QueryWalker<TRow>
{
	public int? Threads { get; set; }
}

/// <summary>
/// A <see cref="ConcurrentNodeWalker{TRow}"/> that starts at <see cref="Root"/>; items come in the
/// order their nodes finish.
/// </summary>
public record ConcurrentNodeWalker<TRow, TNode> : ConcurrentNodeWalker<TRow>
{
	public required TNode Root { get; init; }

	public Func<GetPageRequest<TNode>, Task<GetNodeResponse<TNode, TRow>>> GetPageAsync { get; set; } = null!;

	public override async IAsyncEnumerable<TRow> AsItems([EnumeratorCancellation] CancellationToken Token = default)
	{
		var Ids = new HashSet<object>();
		var Pending = new Queue<TNode>([Root]);
		var Running = new List<Task<GetNodeResponse<TNode, TRow>>>();
		var Index = 0;

		while ((Pending.Count > 0 || Running.Count > 0) && Token.ShouldContinue())
		{
			while (Pending.Count > 0 && Running.Count < Math.Max(1, Threads ?? 1))
			{
				Running.Add(GetPageAsync(new() { Page = Pending.Dequeue(), PageIndex = Index++, PageSize = PageSizeOrDefault, Token = Token }));
			}

			var Done = await Task.WhenAny(Running).ConfigureAwait(false);
			Running.Remove(Done);
			var Response = await Done.ConfigureAwait(false);

			foreach (var Item in NewItems(Response, Ids))
			{
				yield return Item;
			}

			foreach (var Child in Response.Children)
			{
				Pending.Enqueue(Child);
			}
		}
	}
}

/// <summary>
/// A <see cref="ConcurrentNodeWalker{TRow, TNode}"/> whose items have an id of type TKey.
/// </summary>
public record ConcurrentNodeWalker<TRow, TNode, TKey> : ConcurrentNodeWalker<TRow, TNode>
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

/// <summary>
/// A node as fetched: its page of items and the nodes beneath it still to read.
/// </summary>
public record GetNodeResponse<TNode, T> : GetPageResponse<T>
{
	public ImmutableArray<TNode> Children { get; init; } = [];
}
