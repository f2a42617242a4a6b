/*
 * Walks a matter's document tree one node at a time: each node arrives as a DocumentTreeContext,
 * and its Content is sent to a handler chosen by runtime type. Handlers return asynchronous
 * sequences of output objects. GetDirectories sorts a folder's child folders into one folder per
 * full path plus Duplicate_Directory error frames for the rest. The required settings below are
 * set once when the agent is built and are then read by the handlers.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

// The settings, the dispatch and GetDirectories below stand here as they stood in the repeat of this
// class under EvleNix/Extract/LexWorkplace/Agents/DocumentTreeAgent.cs, which is left out of the build.
internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
	/// <summary>
	/// Each property here must be set when the agent is built and can be read only by this class
	/// and its subclasses.
	/// </summary>
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

	public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

	public required Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// Whether a matter's documents are walked: they are when document files are included.
	/// </summary>
	protected bool Include_MatterDocument => FlagOptions.IsEnabled(Include_DocumentFile);

	public required MatterCache Matters { protected get; init; }

	public required Filter_Ids_FromCsv<MatterPacket> MatterFilter { protected get; init; }

	public required GroupUserCache_ByName GroupUserCache_ByName { protected get; init; }

	public required DocumentTreeAgentDownloadLimiter DownloadLimiter { protected get; init; }

	protected override int? Maximum_Concurrent_Items()
	    => AgentConcurrency.WebRequests;

	protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentTreeContext Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// Starts empty, so Content of a type that no case below matches gives no output.
		var Output = AsyncEnumerable.Empty<object>();
		// Chosen by the runtime type of Content: folders and folder listings go to Process, notes
		// to RunCreateAsync, and files, versions, e-mails and frames to the ConvertItemAsync
		// overloads.
		switch (Input.Content)
		{
			case DocumentFileJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case DocumentFolderJson input:
				Output = Process(input, Input);
				break;
			case DocumentVersionJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case NoteEntryJson input:
				Output = RunCreateAsync(input, AgentContext);
				break;
			case EmailJson input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case DocumentFolderDataJson input:
				Output = Process(input);
				break;
            case Frame input:
				Output = ConvertItemAsync(input, Input, InputContext, AgentContext);
				break;
			case Exception input:
				Output = ConvertItemToExceptionAsync(input, Input, InputContext, AgentContext);
				break;
		}

		return Output;
	}

	/// <summary>
	/// A Frame carried as Content is passed on unchanged.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		yield return Input;
	}

	/// <summary>
	/// An exception carried as Content is yielded as an output item rather than thrown.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemToExceptionAsync(Exception Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		yield return Input;
		await Task.CompletedTask;
	}

	/// <summary>
	/// Folders whose full paths match, ignoring case under the invariant culture, count as one;
	/// only the first of each group goes into Directories, and every later one becomes an error
	/// frame. Path and Children may be null and go through EmptyIfNull before use.
	/// </summary>
	protected void GetDirectories<TFolder>(ImmutableArray<TFolder>? Path, ImmutableArray<TFolder>? Children, out List<TFolder> Directories, out List<Frame> Errors)
		where TFolder : BaseFolderJson
	{
		Directories = [];
		Errors = [];

		// The last entry of Path is the folder that holds these children; its view URL becomes the
		// description of every duplicate error.
		var Last = Path.EmptyIfNull().LastOrDefault();
		// GroupBy keeps groups in order of each path's first appearance and keeps items in input
		// order within a group, so the folder kept is the earliest one listed.
		foreach (var x in Children.EmptyIfNull().GroupBy(x => x.GetFullPath(), StringComparer.InvariantCultureIgnoreCase))
		{
			var DuplicateDirectories = x.ToList();
			if (DuplicateDirectories.Any())
			{
				var Directory = DuplicateDirectories.First();
				Directories.Add(Directory);
			}

			if (DuplicateDirectories.Count >= 2)
			{
				// Example: children with full paths "Docs", "docs" and "DOCS" form one group, so
				// "Docs" is kept and two errors are made, for "docs" and "DOCS".
				foreach (var (i, Directory) in x.Skip(1).WithIndexes())
				{
					var Errors_Error = new Frame<ErrorPacket>();
					Errors_Error.Original.Id = Frame.RandomId();
					Errors_Error.Original.Kind = nameof(ErrorMessages.Duplicate_Directory);
					Errors_Error.Original.Subject = ErrorMessages.Duplicate_Directory;
					Errors_Error.Original.Description = GetViewUrl(Last);
					Errors_Error.Source.Content = SerializeToString(Directory);
					Errors_Error.Source.View_Url = GetViewUrl(Directory);

					Frame Error_Packet = Errors_Error.Create();
					Errors.Add(Error_Packet);
				}
			}
		}
	}
}
