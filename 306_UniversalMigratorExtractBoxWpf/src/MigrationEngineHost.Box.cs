/*
 * Hosts the wizard page that authorizes against the storage service and lets the user choose which
 * folders to extract. The constructor sets the license and logger and builds the folder tree.
 * Either login command builds its own options and runs the shared authentication path, which
 * rebuilds the tree when it finishes. Tree nodes carry the delegates from GetEvents, so the first
 * expansion of a folder calls back into GraphNode_GetChildrenAsync. That method lists folders
 * through GetResultAsync and CreateLister, using whatever API clients the authorization model
 * holds at that moment.
 */
using Box.Sdk.Gen.Schemas;
using Framework;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Box.Wpf;
public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger { get; }

	public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
	{
		InitializeComponent();
		DataModel.License_Engine = LicenseEngine;
		// With no provider this is null, yet it still goes into the aggregate next to the wizard's
		// logger.
		var log = LogProvider?.CreateLogger(GetType(), null, LogFactoryIsolation.ByRequest);
		Logger = new ILogger[] { Wizard.Logger, log }.Aggregate().Build();
		// The tree is built here so it exists before any login; AfterAuthenticationAsync rebuilds
		// it.
		GraphNodes_Reset();
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
	{
		return CreateProjectDatabaseAsync(args, Logger, DataModel);
	}

	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
	{
		return VerifyTargetApiClientsAsync<ApiClient>(args, Logger, DataModel, DataModel.Authorization);
	}

	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
	{
		return base.ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
	}

	private async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		// Only the license, shard and browser invoker are set, and this object is rebuilt on every
		// command.
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard>() { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_Browser = new Authorization_Browser() { Enabled = true, UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser() },
		};
		await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
	}
	private async void StartAccessTokenAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		// Same as the browser path, but it carries the access-token values from the authorization
		// model instead of a browser invoker.
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard>() { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_AccessTokens = new Authorization_AccessTokens() { Enabled = true, Value = DataModel.Authorization.LoginMode_IsAccessToken_Values() },
		};
		await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
	}

	private async Task StartAuthenticationAsync(object sender, RoutedEventArgs e, MigrationEngineOptions Options)
	{
		await StartAuthenticationAsync<ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard).DefaultAwait();
	}

	protected override async Task AfterAuthenticationAsync<TApiClient>(object sender, RoutedEventArgs e, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization, ImmutableArray<Object> Values)
	{
		// The base step runs first. The tree is then rebuilt on the dispatcher thread, so nodes
		// loaded before the login are dropped and fetched again with the new clients.
		await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values).ContinueOnThisThread();
		await Dispatcher.InvokeAsync(() =>
		{
			this.ActivateAndBringToFront();
			GraphNodes_Reset();
		}).Task.DefaultAwait();
	}

	protected void StopAuthenticating(object sender, RoutedEventArgs e)
	{
		// Cancels the wizard's running task, if there is one; with no task this only marks the
		// event handled.
		e.Handled = true;
		Wizard.CurrentTaskController?.Cancel();
	}

	protected GraphNodeEvents GetEvents()
	{
		// A new instance is made on each call. Both delegates point at this host.
		return new GraphNodeEvents
		{
			GraphNode_PropertyChanged = GraphNode_PropertyChanged,
			GraphNode_GetChildrenAsync = GraphNode_GetChildrenAsync,
		};
	}

	private async void GraphNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (sender is GraphFolder node)
		{
			// The IsLoaded check means folders are fetched only on the first expansion; collapsing
			// and reopening reuses the loaded children.
			if (e.PropertyName.AsText().Equals("IsExpanded") && node.IsExpanded && !node.IsLoaded)
			{
				await GraphNode_ExpandAsync(node).ContinueOnThisThread();
			}
		}
	}

	private Task GraphNode_ExpandAsync(GraphFolder sender)
	{
		var events = GetEvents();
		return sender.ExpandAsync(events);
	}

	private async Task<List<GraphNodeBase>> GraphNode_GetChildrenAsync(GraphFolder sender)
	{
		// The type tests are separate ifs, so a node that matches several types collects children
		// from each branch in order.
		var ret = new List<GraphNodeBase>();

		if (sender is CountGraphNode x)
		{
			ret.Add(x.LazyChildren);
		}

		if (sender is MyOrganizationGraphNode y)
		{
			ret.Add(CustomGraphNodes.CreateRootFolder(y)!);
		}

		if (sender is RootFolderGraphNode Parent)
		{
			var r = await GetResultAsync<Return_Folders_FromFolderId_Results>(x => x with
			{
				Return_Folders_FromFolderId = new Return_Folders_FromFolderId { Include = true },
				Return_Folders_FromFolderId_Filter = new Return_Folders_FromFolderId_Filter { Enabled = true, Value = FolderEndpoint.RootId },
			}).DefaultAwait();
			// An error result is rethrown. A null result is not an error: it falls through to
			// GetValues and yields no children.
			ThrowIfError(r?.Error);
			foreach (var z in GetValues(r?.Success))
			{
				ret.Add(CustomGraphNodes.CreateFolder(Parent, z)!);
			}
		}

		if (sender is FolderGraphNode Parent2)
		{
			var r = await GetResultAsync<Return_Folders_FromFolderId_Results>(x => x with
			{
				Return_Folders_FromFolderId = new Return_Folders_FromFolderId { Include = true },
				Return_Folders_FromFolderId_Filter = new Return_Folders_FromFolderId_Filter { Enabled = true, Value = Parent2.Value.Id },
			}).DefaultAwait();
			ThrowIfError(r?.Error);
			foreach (var z in GetValues(r?.Success))
			{
				ret.Add(CustomGraphNodes.CreateFolder(Parent2, z)!);
			}
		}

		return ret;
	}

	private void Explorer_ItemDoubleClick(object sender, Telerik.Windows.RadRoutedEventArgs e)
	{
		if (e.OriginalSource is Telerik.Windows.Controls.RadTreeViewItem x)
		{
			if (x.DataContext is GraphNodeBase node)
			{
				// The root maps to "Everything" and the root id. A folder gets a blank header,
				// which is built from its path below. Any other node gives a null Value and is
				// ignored.
				var (Header, Value) = node switch
				{
					RootFolderGraphNode => ("Everything", FolderEndpoint.RootId),
					FolderGraphNode n => ("", n.Value.Id),
					_ => (null, null),
				};
				if (Value.IsNotBlank())
				{
					if (Header.IsBlank())
					{
						var o = new LinkedList<String>();
						// Walks up to the top and prepends each name, so the order runs top to
						// bottom. Non-folder ancestors add "", which WhereIsNotBlank drops. For
						// example, B under A under the root gives "Everything In: A > B".
						for (var n = node; n != null; n = n.Parent)
						{
							var a = n switch
							{
								FolderGraphNode folder => folder.Value.Name,
								_ => "",
							};
							o.AddFirst(a);
						}
						Header = "Everything In: " + o.WhereIsNotBlank().Join(" > ");
					}
					// Each double-click appends one entry to the selected scopes.
					DataModel.Authorization_Scope_Drives_Selected.Add(new Telerik.Windows.Controls.SelectionWrapper<string> { Header = Header, Value = Value });
				}
			}
		}
	}

	private void GraphNodes_Reset()
	{
		// Clearing first keeps repeated resets from stacking duplicate roots.
		DataModel.RootGraphNodeContainer.Clear();
		var events = GetEvents();
		foreach (var root in CustomGraphNodes.CreateRoots())
		{
			root.Initialize(events);
			DataModel.RootGraphNodeContainer.Add(root);
		}
	}

	private static ImmutableArray<FolderMini> GetValues(IEnumerable<FolderMini> Input)
	{
		// Null input gives an empty array. Names are upper-cased before sorting, so the order
		// ignores case.
		return Input.EmptyIfNull().OrderBy(x => x.Name.Coalesce().ToUpperInvariant()).ToImmutableArray();
	}

	private void ThrowIfError(Exception ex)
	{
		if (ex != null)
		{
			throw ex;
		}
	}

	private async Task<T> GetResultAsync<T>(Func<MigrationEngineOptions,MigrationEngineOptions> ModifyOptions)
	{
		// Only the first result of type T is kept; if there is none, default is returned.
		var x = await MigrationEngineHostBase.InvokeAsync(CreateLister(ModifyOptions)).DefaultAwait();
		return x.OfType<T>().FirstOrDefault();
	}

	private MigrationEngineOptions CreateLister(Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions)
	{
		// Only the current API clients are set here; the caller's function adds the query-specific
		// fields through a with-copy.
		var x = new MigrationEngineOptions
		{
			Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
			{
				Enabled = true,
				Value = DataModel.Authorization.Authorization_ApiClients.ToImmutableArray(),
			},
		};
		return ModifyOptions(x);
	}
}
