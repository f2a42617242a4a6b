// Not in the repository: the handler and queued export of the IxroNo export from NetDocuments,
// written after the IxroNo import's (221) on the options of the NetDocuments export engine (326).
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Extract.IxroNo.Wpf;
using UniversalMigrator.Licensing;
using GetConnectionWindowSettings = UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject.GetConnectionWindowSettings;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Wpf.LoadProject;

/// <summary>
/// Turns the workspaces chosen in the window into one queued export to the destination folder.
/// </summary>
public class MigrationHandler : MigrationHandlerBase
{
	public ApiClient? ApiClient { get; init; }

	public GetConnectionWindowSettings? Settings { get; init; }

	public override QueueAction Enqueue(ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options, QueueActionContext Context)
		=> new ExportQueueAction(SourceMatters, DestPath, Options, Context)
		{
			License_Engine = Context.Model.License_Engine,
			ApiClient = ApiClient,
			Settings = Settings,
		};
}

/// <summary>
/// The chosen NetDocuments workspaces exported into one folder by the NetDocuments export engine.
/// </summary>
public record ExportQueueAction : QueueAction
{
	public ImmutableArray<MatterJsonView> SourceMatters { get; init; }

	public string DestPath { get; init; }

	public CopyFolderOptions Options { get; init; }

	public LicenseEngine? License_Engine { get; init; }

	public ApiClient? ApiClient { get; init; }

	public GetConnectionWindowSettings? Settings { get; init; }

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
		var options = MigrationHandlerOptions.ToOptions(License_Engine, ApiClient, Settings?.Cabinet, SourceMatters, DestPath, Options);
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
	/// The engine's options for this export: the cabinet of the connection, the workspaces by the
	/// matter ids that the load group put on their rows, the destination folder (with the window's
	/// subfolder under it, when one is given) and the file and folder filters. A missing client
	/// leaves the client list empty; a missing cabinet gives empty ids.
	/// </summary>
	public static MigrationEngineOptions ToOptions(LicenseEngine? License_Engine, ApiClient? ApiClient, CabinetJson? Cabinet, ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options)
		=> new()
		{
			License_Engine = License_Engine,
			Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
			{
				Enabled = true,
				Value = new[] { ApiClient }.WhereIsNotNull().ToImmutableArray(),
			},
			Authorization_Repository = Cabinet?.RepositoryId ?? "",
			Authorization_Cabinet = Cabinet?.Id ?? "",
			Original_MatterIds = SourceMatters.OfType<MatterJsonView<MatterId>>().Select(x => x.Data).WhereIsNotNull().ToImmutableArray(),
			Destination_Path = string.IsNullOrWhiteSpace(Options.Import_Root_Subfolder) ? DestPath : System.IO.Path.Combine(DestPath, Options.Import_Root_Subfolder),
			FileOptions = Options.Documents.ToFileOptions(),
			FolderOptions = Options.Folders.ToFolderOptions(),
		};
}
