/*
 * Streams document file-system entries from the API client's default connection, walking the tree
 * level by level from the root. Each level's folders are re-fetched concurrently; their non-folder
 * children are yielded at once, and folder children are queued for the next level, sorted by
 * upper-cased Id. A shared set of Ids yields each entry at most once.
 */
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal partial class DocumentContentAgent: Agent<DocumentContentContext,Include_Any>
{

	public required Include_DocumentFolder Include_DocumentFolder
	{
	protected get;
		init;
}

	public required Include_DocumentFile Include_DocumentFile
	{
	protected get;
		init;
}

	public required Include_DocumentFileVersion Include_DocumentFileVersion
	{
	protected get;
		init;
}

	public required Include_DocumentContent_CachePath Include_DocumentContent
	{
	protected get;
		init;
}

	protected override async IAsyncEnumerable<DocumentContentContext> GetItemsAsync(CancellationToken Token)
	{
	var ApiClient = ApiClients?.DefaultClient;

	// Without a default client nothing is yielded.
	switch (ApiClient)
	{
	case not null:

	await foreach (var Item in ListChildrenAsync(ApiClient, Token))
	{
	yield return Item;
	}
	break;
	}
	}

	private async IAsyncEnumerable<DocumentContentContext> ListChildrenAsync(ApiClient ApiClient, CancellationToken Token)
	{
	var Roots = await ApiClient.FileSystemEntries.GetRootAsync(Token);

	List<DocumentContentContext> Queues = Roots switch
	{
	null => [],
	not null => [new(Roots, [], [])]
	};

	var Sequenced = new HashSet<string>();

	while (Queues.Any())
	{
	var Folders = new List<DocumentContentContext>();
	var Completed = new List<DocumentContentContext>();

	// Items whose refresh returns null are dropped, so that folder yields neither itself nor its
	// children.
	await foreach (var Item in Queues.ToAsyncEnumerable().ConvertAsync(x => RefreshItemAsync(ApiClient, x, Token), () => Clamped_Concurrent_Items()).WhereIsNotNull())
	{
	Completed.Add(Item);

	var Next = Item;
	var Path = Next.AbsolutePath.Add(Next.Content);
	var ParentPath = Next.RelativePath.Add(Next.Content);
	// True when the entry's MatterId differs from the last entry of its relative path. An empty
	// relative path, as at the root, never counts, and a true result restarts the relative path
	// empty.
	var IsMatterless = !Next.RelativePath.IsEmpty && Next.RelativePath.Last().MatterId != Next.Content.MatterId;

	switch (IsMatterless)
	{
	case true:
	ParentPath = [];
	Next = Next with { RelativePath = [] };
	break;
	}

	switch (Sequenced.Add(Next.Content.Id))
	{
	case true:
	yield return Next;
	break;
	}

	foreach (var Child in Next.Content.Children.EmptyIfNull())
	{
	var Value = new DocumentContentContext(Child, Path, ParentPath);

	switch (Child)
	{
	// Folders and containers are yielded only after their own refresh on the next pass.
	case var _ when Child.IsFolder || Child.IsContainer:
	Folders.Add(Value);
	continue;
	}

	switch (Sequenced.Add(Value.Content.Id))
	{
	case true:
	yield return Value;
	continue;
	}
	}
	}

	Queues = Folders.OrderBy(x => x.Content.Id.ToUpperInvariant()).ToList();
	}
	}

	private async Task<DocumentContentContext> RefreshItemAsync(ApiClient ApiClient, DocumentContentContext Input, CancellationToken Token)
	{
	var Min = 1;
	var Values = new LinkedList<DocumentContentContext>();

	// Repeats the fetch until the Min newest results agree on child count, so with Min at 1 a
	// single fetch ends the loop. Newest results go first, so Last() is the earliest fetch.
	while (Values.Count < Min || Values.Take(Min).Select(x => x?.Content?.Children?.Length).Distinct().Count() != 1)
	{
	var Last = await RefreshItemInternalAsync(ApiClient, Input, Token);
	Values.AddFirst(Last);
	}

	return Values.Last();
	}

	private async Task<DocumentContentContext> RefreshItemInternalAsync(ApiClient ApiClient, DocumentContentContext Input, CancellationToken Token)
	{
	var ret = default(DocumentContentContext);

	switch (await ApiClient.FileSystemEntries.GetItemAsync(Input.Content.Id, Token))
	{
	// Any other result, including null, leaves ret null, which the caller filters out.
	case FileSystemEntryJson Value:

	ret = new DocumentContentContext(Value, Input.AbsolutePath, Input.RelativePath);

	break;
}

	return ret!;
	}

	public DocumentContentAgent()
	{
	}
}
