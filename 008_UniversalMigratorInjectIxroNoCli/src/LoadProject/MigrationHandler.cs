// Not in the repository: the handler and queued copy of the IxroNo import into Clio, written after
// the NetDocuments import's (221) on the options of the Clio import engine (298).
using System.Collections.Immutable;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf.LoadProject;

/// <summary>
/// Turns each folder and matter pair of the window into a queued copy into Clio.
/// </summary>
public class MigrationHandler : MigrationHandlerBase
{
	public CachedApiClient? ApiClient { get; init; }

	public override QueueAction Enqueue(string SourcePath, MatterJsonView Dest, CopyFolderOptions Options, QueueActionContext Context)
		=> new CopyFolderQueueAction(SourcePath, Dest, Options, Context)
		{
			License_Engine = Context.Model.License_Engine,
			ApiClient = ApiClient,
		};
}

/// <summary>
/// One folder copied into one Clio matter by the Clio import engine.
/// </summary>
public record CopyFolderQueueAction : CopyFolderQueueActionBase
{
	public LicenseEngine? License_Engine { get; init; }

	public CachedApiClient? ApiClient { get; init; }

	public CopyFolderQueueAction(string SourceFolder, MatterJsonView DestinationMatter, CopyFolderOptions Options, QueueActionContext Context)
		: base(SourceFolder, DestinationMatter, Options, Context)
	{
	}


	/// <summary>
	/// Drains every result the engine yields before the action counts as finished.
	/// </summary>
	protected override async Task InvokeInternalAsync()
	{
		var options = MigrationHandlerOptions.ToOptions(License_Engine, ApiClient, SourceFolder, DestinationMatter, Options);
		await foreach (var _ in options.InvokeAsync(Context.Logger, TokenSource.Token).ConfigureAwait(false))
		{
		}
	}
}

/// <summary>
/// Builds the engine options of a queued action from what the window hands over.
/// </summary>
public static class MigrationHandlerOptions
{
	/// <summary>
	/// The engine's options for this copy: the folder on disk, the matter (its id is the Clio matter
	/// id), the subfolder under it and the window's file and folder filters. A missing client
	/// leaves the client list empty.
	/// </summary>
	public static MigrationEngineOptions ToOptions(LicenseEngine? License_Engine, CachedApiClient? ApiClient, string SourceFolder, MatterJsonView DestinationMatter, CopyFolderOptions Options)
		=> new()
		{
			License_Engine = License_Engine,
			Authorization_ApiClients = new Authorization_ApiClients<CachedApiClient>
			{
				Enabled = true,
				Value = new[] { ApiClient }.WhereIsNotNull().ToImmutableArray(),
			},
			Original_Path = SourceFolder,
			Destination_MatterId = DestinationMatter.Matter_Id ?? "",
			Destination_Folder = Options.Import_Root_Subfolder,
			FileOptions = Options.Documents.ToFileOptions(),
			FolderOptions = Options.Folders.ToFolderOptions(),
		};
}
