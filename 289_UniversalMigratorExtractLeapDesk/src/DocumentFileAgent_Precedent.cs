/*
 * Base for agents that extract precedent items, active only when document templates are included.
 * It classifies a precedent by its type text and shortcut id as a folder, hyperlink, shortcut or
 * document. It rebuilds the item's folder location by walking parent ids through a cache of
 * precedents keyed by id. Subclasses supply GetFolderPath(PrecedentBase) and can build it from the
 * generic helpers, which return the ancestor chain and its joined names.
 */
using System.Collections.Frozen;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal abstract class DocumentFileAgent_Precedent<TPrecedent> : Agent<TPrecedent, Include_Any> where TPrecedent : PrecedentBase
{
	protected abstract String GetFolderPath(PrecedentBase Input);
	public required Include_DocumentTemplate Include_DocumentTemplate { protected get; init; }
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

	protected override Boolean IsEnabled() => base.IsEnabled() && Include_DocumentTemplate.IsEnabled(false);

	public Boolean IsShortcut(PrecedentBase Input) => Input.ShortcutPrecedentId.IsNotBlank();
	protected Boolean IsFolder(PrecedentBase Input) => Input.Type.AsText().Equals("folder");
	protected Boolean IsHyperlink(PrecedentBase Input) => Input.Type.AsText().Equals("hyperlink");
	/// <summary>
	/// A document is whatever is none of the other three kinds, so a shortcut is never a document,
	/// whatever its type.
	/// </summary>
	protected Boolean IsDocument(PrecedentBase Input) => !IsFolder(Input) && !IsHyperlink(Input) && !IsShortcut(Input);

	/// <summary>
	/// Builds the chain root-first by prepending each parent found. The input appears only if it is
	/// itself a folder, and then at the end. For a document D under folder B under folder A this
	/// gives [A, B]; for folder B itself it also gives [A, B].
	/// </summary>
	protected LinkedList<PrecedentBase> GetFolderStack<TItem>(PrecedentBase Input, System.Collections.Immutable.ImmutableDictionary<String, TItem> Cache) where TItem : PrecedentBase
	{
		LinkedList<PrecedentBase> Output = new();
		if (IsFolder(Input)) Output.Add(Input);
		PrecedentBase? Current = Input;
		while (true)
		{
			String? ParentPrecedentId = Current?.ParentPrecedentId;
			// The walk stops at the first missing parent id or at a parent absent from the cache,
			// so the chain can be partial.
			if (ParentPrecedentId is null) break;
			TItem? Next = Cache.TryGetValue(ParentPrecedentId, default(TItem));
			if (Next is null) break;
			Output.AddFirst(Next);
			Current = Next;
		}
		return Output;
	}

	/// <summary>
	/// Joins the chain's names, root first, into one folder path.
	/// </summary>
	protected String GetFolderPath<TItem>(PrecedentBase Input, System.Collections.Immutable.ImmutableDictionary<String, TItem> Cache) where TItem : PrecedentBase => GetFolderStack(Input, Cache)
		.Select(x => x.Name)
		.ToList()
		.JoinFolderName();
}
