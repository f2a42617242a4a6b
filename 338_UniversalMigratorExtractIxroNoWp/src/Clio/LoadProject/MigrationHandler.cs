// Not in the repository: the handler and queued export of the IxroNo export from Clio, written after
// the IxroNo import's (221) on the options of the Clio export engine (067).
using System.Collections.Immutable;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Extract.IxroNo.Wpf;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Extract.IxroNo.Clio.Wpf.LoadProject;

/// <summary>
/// Turns the matters chosen in the window into one queued export to the destination folder.
/// </summary>
public class MigrationHandler : MigrationHandlerBase
{
	public CachedApiClient? ApiClient { get; init; }

	public override QueueAction Enqueue(ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options, QueueActionContext Context)
		=> new ExportQueueAction(SourceMatters, DestPath, Options, Context)
		{
			License_Engine = Context.Model.License_Engine,
			ApiClient = ApiClient,
		};
}

/// <summary>
/// The chosen Clio matters exported into one folder by the Clio export engine.
/// </summary>
public record ExportQueueAction : QueueAction
{
	public ImmutableArray<MatterJsonView> SourceMatters { get; init; }

	public string DestPath { get; init; }

	public CopyFolderOptions Options { get; init; }

	public LicenseEngine? License_Engine { get; init; }

	public CachedApiClient? ApiClient { get; init; }

	public ExportQueueAction(ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options, QueueActionContext Context) : base(Context)
	{
		this.SourceMatters = SourceMatters;
		this.DestPath = DestPath;
		this.Options = Options;
	}


	/// <summary>
	/// Drains every result the engine yields before the action counts as finished.
	/// </summary>
	protected override async Task InvokeInternalAsync()
	{
		var options = MigrationHandlerOptions.ToOptions(License_Engine, ApiClient, SourceMatters, DestPath, Options);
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
	/// The engine's options for this export: the matters by their Clio id, the destination folder
	/// (with the window's subfolder under it, when one is given) and the file and folder filters.
	/// </summary>
	public static MigrationEngineOptions ToOptions(LicenseEngine? License_Engine, CachedApiClient? ApiClient, ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options)
		=> new()
		{
			License_Engine = License_Engine,
			ApiClient = ApiClient,
			Original_MatterIds = SourceMatters.Select(x => x.Matter_Id).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToImmutableArray(),
			Destination_Path = string.IsNullOrWhiteSpace(Options.Import_Root_Subfolder) ? DestPath : System.IO.Path.Combine(DestPath, Options.Import_Root_Subfolder),
			FileOptions = Options.Documents.ToFileOptions(),
			FolderOptions = Options.Folders.ToFolderOptions(),
		};
}
