using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Folder.Agents;

/// <summary>
/// Walks the source folder depth first, runs the actions of the tree extractor for each folder and
/// file it meets, and saves the frames they create; each document created for a file gets one
/// version whose content is that file.
/// </summary>
internal class DocumentFileAgent : QueryExtractorAgent<ExtractorActionResult, Include_Any, NoAgentArgs>
{
	public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

	public required MigrationEngineOptions EngineOptions { protected get; init; }

	/// <summary>
	/// The agent runs only when a source folder is given.
	/// </summary>
	protected override bool IsEnabled() => base.IsEnabled() && Include_DocumentContent_RootPath.IsEnabled();

	protected override async IAsyncEnumerable<ExtractorActionResult> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		var RootPath = Include_DocumentContent_RootPath.JoinPath();
		var Tree = EngineOptions.TreeExtractor ?? TreeExtractors.Empty;

		// The source folder itself is depth 0; its extractor decides whether its folders and files
		// are walked.
		var Root = Tree.Folders.GetValueOrDefault(0) ?? PathExtractors.RootFolder;
		var Result = Root.InvokeActions(PathExtractorContexts.Empty with { FullPath = RootPath }, AgentLogger);
		yield return Result;

		foreach (var Item in Walk(Tree, RootPath, Root, Result.NewContext, Token))
			yield return Item;
	}

	/// <summary>
	/// Each child starts from the context that its folder's actions left, so the fields set for a
	/// folder reach everything below it.
	/// </summary>
	private IEnumerable<ExtractorActionResult> Walk(TreeExtractor Tree, string RootPath, PathExtractor Parent, PathExtractorContext Context, CancellationToken Token)
	{
		if (Parent.Traverse_Folders)
		{
			foreach (var FullPath in Directory.EnumerateDirectories(Context.FullPath).Order(StringComparer.Ordinal))
			{
				Token.ThrowIfCancellationRequested();
				var Child = Context.ForChild(RootPath, FullPath, true);
				var Extractor = Tree.Folders.GetValueOrDefault(Child.Depth) ?? Tree.DefaultFolder ?? PathExtractors.DefaultFolder;
				var Result = Extractor.InvokeActions(Child, AgentLogger);
				yield return Result;

				foreach (var Item in Walk(Tree, RootPath, Extractor, Result.NewContext, Token))
					yield return Item;
			}
		}

		if (Parent.Traverse_Files)
		{
			foreach (var FullPath in Directory.EnumerateFiles(Context.FullPath).Order(StringComparer.Ordinal))
			{
				Token.ThrowIfCancellationRequested();
				var Child = Context.ForChild(RootPath, FullPath, false);
				var Extractor = Tree.Files.GetValueOrDefault(Child.Depth) ?? Tree.DefaultFile ?? PathExtractors.DefaultFile;
				yield return Extractor.InvokeActions(Child, AgentLogger);
			}
		}
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExtractorActionResult Input, QueryExtractorInputContext InputContext)
	{
		foreach (var Frame in Input.Frames ?? [])
		{
			yield return Frame;

			if (Frame is Frame<DocumentFilePacket> Document)
			{
				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = Input.NewContext.GetDocumentVersionId(Document.Id),
						DocumentFile = { Id = Document.Id },
						Content = { FromPath = Input.NewContext.FullPath },
						Created = { At = Document.Original.Created.At },
						Updated = { At = Document.Original.Updated.At },
					},
					Source = { View_Url = Input.NewContext.FullPath },
				}.Create();
			}
		}
	}
}
