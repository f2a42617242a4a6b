/*
 * Hosts the WPF wizard page that extracts content through Microsoft Graph. Wizard verification and
 * execution steps go to the base class with options taken from the shared DataModel. Sign-in
 * starts from one of three command handlers, and after it finishes the explorer tree is rebuilt.
 * The tree loads lazily: expanding a folder node raises PropertyChanged, which calls the node's
 * ExpandAsync with the handlers from GetEvents, and ExpandAsync then reaches
 * GraphNode_GetChildrenAsync. That method runs a lister query chosen by the node type.
 * Double-clicking a node adds a matching drive or folder selection to the scope list.
 */
using Framework;
using Framework.Windows.Wpf.Dialogs;
using Microsoft.Graph.Models;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Telerik.Windows;
using Telerik.Windows.Controls;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
	public partial class MigrationEngineHost : MigrationEngineHostBase
		, IDataModelGet<MigrationEngineModel>
	{
		/// <summary>
		/// InitializeComponent runs before DataModel is touched. The license engine is stored on
		/// the model so every options object built later can carry it. The tree roots are built
		/// here, before any sign-in.
		/// </summary>
		public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
		{
			InitializeComponent();
			DataModel.License_Engine = LicenseEngine;

			// Logger
			ILogger LogHost = LogProvider?.CreateLogger(GetType());
			// Combines the wizard's logger with a host logger from the optional LogProvider, so
			// one Logger sends messages to both.
			Logger =
				new[]
				{
					Wizard.Logger,
					LogHost
				}
				.Aggregate()
				.Build();

			// Fills RootGraphNodeContainer with fresh root nodes so the explorer has something to
			// show at once.
			GraphNodes_Reset();
		}

		public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

		protected ILogger Logger { get; }

		/// <summary>
		/// Project verification step: passes this page's logger and model to the base helper that
		/// creates the project database, and its bool result is the step's outcome.
		/// </summary>
		protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
		{
			return CreateProjectDatabaseAsync
			(
				args,
				Logger, 
				DataModel
			);
		}

		/// <summary>
		/// Target verification step checks the API clients held in DataModel.Authorization.
		/// </summary>
		protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
		{
			return VerifyTargetApiClientsAsync
			(
				args,
				Logger, 
				DataModel,
				DataModel.Authorization
			);
		}

		/// <summary>
		/// The execution step converts the current DataModel into engine options, so the run uses
		/// whatever the user picked on this page.
		/// </summary>
		protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
		{
			return base.ExecuteHandlerAsync
			(
				args, 
				Logger, 
				DataModel.ToOptions()
			);
		}

		/// <summary>
		/// Browser sign-in: enables only the shard and browser settings. The URL invoker comes from
		/// the authorization model.
		/// </summary>
		private async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
		{
			await StartAuthenticationAsync
			(
				sender, 
				e, 
				Options:new MigrationEngineOptions
				{
					License_Engine = DataModel.License_Engine,
					Authorization_Shard = new Authorization_Shard<Shard>
					{
						Enabled = true,
						Value = DataModel.Authorization.Shard
					},
					Authorization_Browser = new Authorization_Browser
					{
						Enabled = true,
						UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser()
					}
				}
			)
			.ContinueOnThisThread();
		}

		/// <summary>
		/// Service-token sign-in: sends the tokens held in the model and the "save to" cache path
		/// for the token CSV.
		/// </summary>
		private async void StartServiceTokenAuthentication(object sender, ExecutedRoutedEventArgs e)
		{
			await StartAuthenticationAsync
			(
				sender,
				e,
				Options:new MigrationEngineOptions
				{
					License_Engine = DataModel.License_Engine,
					Authorization_ServiceTokenCsv_CachePath = DataModel.Authorization.IAuthorization_ServiceTokenCsv_SaveTo_CachePath(),
					Authorization_ServiceTokens = new Authorization_ServiceTokens<ServiceAccountApiClientToken>
					{
						Enabled = true,
						Value = DataModel.Authorization.GetServiceTokens()
					}
				}
			)
			.ContinueOnThisThread();
		}

		/// <summary>
		/// CSV sign-in sends no tokens itself. It enables the CSV option and supplies the "load
		/// from" cache path, and the tokens are read from there.
		/// </summary>
		private async void StartServiceTokenCsvAuthentication(object sender, ExecutedRoutedEventArgs e)
		{
			await StartAuthenticationAsync
			(
				sender, 
				e, 
				Options:new MigrationEngineOptions
				{
					License_Engine = DataModel.License_Engine,
					Authorization_ServiceTokenCsv_CachePath = DataModel.Authorization.IAuthorization_ServiceTokenCsv_LoadFrom_CachePath(),
					Authorization_ServiceTokenCsv = new Authorization_ServiceTokenCsv
					{
						Enabled = true
					}
				}
			)
			.ContinueOnThisThread();
		}

		/// <summary>
		/// Common path for the three sign-in commands. It adds the logger, model, authorization
		/// state and wizard, and returns the base call typed for ApiClient.
		/// </summary>
		private async Task StartAuthenticationAsync
		(
			object sender,
			RoutedEventArgs e,
			MigrationEngineOptions Options
		)
		{
			await base.StartAuthenticationAsync<ApiClient>
			(
				sender,
				e,
				Logger,
				Options,
				DataModel,
				DataModel.Authorization,
				Wizard
			)
			.DefaultAwait();
		}

		/// <summary>
		/// Runs the base post-authentication work first, so the new API clients are in place before
		/// the tree is rebuilt and queried with them.
		/// </summary>
		protected override async Task AfterAuthenticationAsync<TApiClient>
		(
			object sender,
			RoutedEventArgs e,
			ILogger Logger,
			MigrationEngineOptionsBase Options,
			MigrationDataModel DataModel,
			AuthenticationDataModel<TApiClient> Authorization, 
			ImmutableArray<object> Values
		) 
			where TApiClient : class
		{
			await base.AfterAuthenticationAsync
			(
				sender, 
				e, 
				Logger, 
				Options, 
				DataModel, 
				Authorization, 
				Values
			)
			.ContinueOnThisThread();

			// The base call may resume off the UI thread, so window activation and the tree reset
			// are marshalled to the Dispatcher.
			await Dispatcher.InvokeAsync
			(
				delegate
				{
					this.ActivateAndBringToFront();
					GraphNodes_Reset();
				}
			)
			.Task
			.DefaultAwait();
		}

		/// <summary>
		/// Marks the event handled and cancels the wizard's current task, if one is running.
		/// Nothing happens when no task controller exists.
		/// </summary>
		protected void StopAuthenticating(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			Wizard.CurrentTaskController?.Cancel();
		}

		/// <summary>
		/// Forwards both filter CSV cache-path values from the model to the base handler that opens
		/// the filter file.
		/// </summary>
		private void OpenFilterCsv(object sender, ExecutedRoutedEventArgs e)
		{
			base.OpenFilterCsv
			(
				sender,
				e,
				DataModel.Filter_Ids_FromCsv_CachePath, 
				DataModel.Filter_Ids_FromCsv_CachePath_Path
			);
		}

		/// <summary>
		/// Command handler for the "add site by id" node. It asks for an id in a modal dialog,
		/// looks the site up, and attaches the results under the node passed as the command
		/// parameter.
		/// </summary>
		private async void AddSiteById(object sender, ExecutedRoutedEventArgs e)
		{
			TextBox SiteIdTextbox = default!;
			Button OkButton = default!;
			Button CancelButton = default!;

			MessageWindowResponse Response = new MessageWindow()
				.SetTitle("Site Id")
				.AddContent("Please enter the Site Id:")
				.AddContent(new TextBox(), ref SiteIdTextbox)
				.AddOkCancelButtons(ref OkButton, ref CancelButton)
				.RunDialog(this);

			// Continues only when the parameter is a tree node, the dialog ended on the OK button
			// (checked by reference), and the text is not blank. Cancel, closing the dialog, or an
			// empty id all do nothing.
			if 
			(
				(e.Parameter is GraphNodeBase Parent) 
					&& 
				ReferenceEquals(Response.Result, OkButton)
					&& SiteIdTextbox.Text is { } SiteId
					&& SiteId.IsNotBlank()
			)
			{
				// Runs a one-off lister query with the site-id filter enabled. When the engine
				// returns no result of this type, Result is null and GetValues yields an empty
				// list.
				Return_Sites_FromSiteId_Results Result = await GetResultAsync<Return_Sites_FromSiteId_Results>
				(
					x => x with
					{
						Return_Sites_FromSiteId = new Return_Sites_FromSiteId
						{
							Include = true
						},
						Return_Sites_FromSiteId_Filter = new Return_Sites_FromSiteId_Filter
						{
							Enabled = true,
							Value = SiteId
						}
					}
				)
				.ContinueOnThisThread();

				List<GraphNodeBase> SiteNodes = new List<GraphNodeBase>();

				// Sites go through AddManyChildren, so a large match count is split into nested
				// count nodes instead of one flat list.
				AddManyChildren
				(
					SiteNodes,
					LogicalParent:Parent,
					GetValues(Result?.Success),
					x => CustomGraphNodes.CreateSite
						(
							Parent,
							x.Value
						)
				);

				// The new nodes get this host's event handlers, so expanding them loads children
				// through GraphNode_GetChildrenAsync.
				GraphNodeEvents Events = GetEvents();
				Parent.AddChildren(Events, SiteNodes);
			}
		}

		/// <remarks>Start and Max are logical, not physical indexes</remarks>
		private void AddManyChildren<TChild>
		(
			IList<GraphNodeBase> Target,
			GraphNodeBase LogicalParent,
			ImmutableArray<TChild> Sites,
			Func<AddManyChildrenArgs<TChild>, GraphNodeBase> Creator
		)
		{
			// Step is the largest power of ten not above the count. For 2500 sites, Log10 gives
			// 3.39, truncated to 3, so Step is 1000. For 99 sites Step is 10.
			int Start = 0;
			int Max = Sites.Length;
			int Step = (int)Math.Pow(10, (int)Math.Log10(Max  - Start));

			AddManyChildren
			(
				Target,
				LogicalParent: LogicalParent,
				Sites,
				Creator,
				UiParent: LogicalParent,
				Start,
				Max,
				Step
			);
		}

		/// <remarks>Start and Max are logical, not physical indexes</remarks>
		private void AddManyChildren<TChild>
		(
			IList<GraphNodeBase> Target,
			GraphNodeBase LogicalParent,
			ImmutableArray<TChild> Sites,
			Func<AddManyChildrenArgs<TChild>, GraphNodeBase> Creator,
			GraphNodeBase UiParent,
			int Start, 
			int Max,
			int Step
		)
		{
			// Groups smaller than 100 are never split further. Any Step below 100 becomes 1, which
			// lists the items directly. So 99 sites give a flat list, while 500 sites give five
			// groups of 100.
			if (Step < 100)
			{
				Step = 1;
			}

			if (Step == 1)
			{
				// Leaf case: one node per item in [Start, Max), with the logical parent kept and
				// the UI parent set to the enclosing count node, or to the logical parent at top
				// level.
				for (int i = Start; i < Max; i += Step)
				{
					TChild x = Sites[i];
					AddManyChildrenArgs<TChild> v = new()
					{
						Value = x,
						LogicalParent = LogicalParent,
						UiParent = UiParent	
					};

					GraphNodeBase Node = Creator.Invoke(v);
					Target.Add(Node);
				}
			}
			else
			{
				// Grouping case: each slice of Step items becomes a count node whose own children
				// are split recursively with Step / 10. For 2500 items this gives slices 0–1000,
				// 1000–2000 and 2000–2500. Each 1000 slice holds ten groups of 100, and each of
				// those holds 100 leaves. The last slice holds five groups of 100.
				for (int i = Start; i < Max; i += Step)
				{
					int MinI = i;
					int MaxI = Math.Min(i + Step, Max);
					int ChildStep = Step / 10;
					// Min and Max are shown 1-based and inclusive. The slice [1000, 2000) is shown
					// as 1001 to 2000.
					CountGraphNode LazyLoader = new()
					{
						Min = MinI + 1,
						Max = MaxI
					};
					List<GraphNodeBase> VirtualList = new List<GraphNodeBase>();
					// The recursion fills VirtualList completely before it is attached, so every
					// node in the hierarchy is created now, even though it is shown only on
					// expansion.
					AddManyChildren
					(
						VirtualList,
						LogicalParent,
						Sites,
						Creator,
						UiParent: LazyLoader,
						MinI,
						MaxI,
						ChildStep
					);
					// Wraps the filled array as an ImmutableArray without copying it again.
					// GraphNode_GetChildrenAsync hands these prebuilt children back when the count
					// node is expanded.
					LazyLoader.LazyChildren = ImmutableCollectionsMarshal.AsImmutableArray(VirtualList.ToArray());
					Target.Add(LazyLoader);
				}
			}
		}

		/// <summary>
		/// Same dialog and guard as the site command, but for drives. Matches are added as a flat,
		/// sorted list without grouping.
		/// </summary>
		private async void AddDriveById(object sender, ExecutedRoutedEventArgs e)
		{
			TextBox SiteIdTextbox = default!;
			Button OkButton = default!;
			Button CancelButton = default!;

			MessageWindowResponse Response = new MessageWindow()
				.SetTitle("Drive Id")
				.AddContent("Please enter the Drive Id:")
				.AddContent(new TextBox(), ref SiteIdTextbox)
				.AddOkCancelButtons(ref OkButton, ref CancelButton)
				.RunDialog(this);

			if
			(
				(e.Parameter is GraphNodeBase Parent)
					&&
				ReferenceEquals(Response.Result, OkButton)
					&& SiteIdTextbox.Text is { } DriveId
					&& DriveId.IsNotBlank()
			)
			{
				Return_Drives_FromDriveId_Results Result = await GetResultAsync<Return_Drives_FromDriveId_Results>
				(
					x => x with
					{
						Return_Drives_FromDriveId = new Return_Drives_FromDriveId
						{
							Include = true
						},
						Return_Drives_FromDriveId_Filter = new Return_Drives_FromDriveId_Filter
						{
							Enabled = true,
							Value = DriveId
						}
					}
				)
				.ContinueOnThisThread();

				List<GraphNodeBase> DriveNodes = new List<GraphNodeBase>();

				// Each drive found becomes a drive node under the command's parent node.
				foreach (Drive x in GetValues(Result?.Success))
				{
					DriveNodes.Add(CustomGraphNodes.CreateDrive
					(
						Parent, 
						x
					));
				}

				GraphNodeEvents Events = GetEvents();
				Parent.AddChildren(Events, DriveNodes);
			}
		}

		/// <summary>
		/// User-id variant of the same flow. It queries with the user-id filter and adds user nodes
		/// flat.
		/// </summary>
		private async void AddUserById(object sender, ExecutedRoutedEventArgs e)
		{
			TextBox SiteIdTextbox = default!;
			Button OkButton = default!;
			Button CancelButton = default!;

			MessageWindowResponse Response = new MessageWindow()
				.SetTitle("User Id")
				.AddContent("Please enter the User Id:")
				.AddContent(new TextBox(), ref SiteIdTextbox)
				.AddOkCancelButtons(ref OkButton, ref CancelButton)
				.RunDialog(this);

			if 
			(
				(e.Parameter is GraphNodeBase Parent) 
					&& 
				ReferenceEquals(Response.Result, OkButton)
					&& SiteIdTextbox.Text is { } SiteId
					&& SiteId.IsNotBlank()
			)
			{
				Return_Users_FromUserId_Results Result = await GetResultAsync<Return_Users_FromUserId_Results>
				(
					x => x with
					{
						Return_Users_FromUserId = new Return_Users_FromUserId
						{
							Include = true
						},
						Return_Users_FromUserId_Filter = new Return_Users_FromUserId_Filter
						{
							Enabled = true,
							Value = SiteId
						}
					}
				)
				.ContinueOnThisThread();

				List<GraphNodeBase> UserNodes = new List<GraphNodeBase>();

				foreach (User x in GetValues(Result?.Success))
				{
					UserNodes.Add(CustomGraphNodes.CreateUser
					(
						Parent, 
						x
					));
				}

				GraphNodeEvents Events = GetEvents();
				Parent.AddChildren(Events, UserNodes);
			}
		}

		/// <summary>
		/// Group-id variant. It queries with the group-id filter and adds group nodes flat.
		/// </summary>
		private async void AddGroupById(object sender, ExecutedRoutedEventArgs e)
		{
			TextBox SiteIdTextbox = default!;
			Button OkButton = default!;
			Button CancelButton = default!;

			MessageWindowResponse Response = new MessageWindow()
				.SetTitle("Group Id")
				.AddContent("Please enter the Group Id:")
				.AddContent(new TextBox(), ref SiteIdTextbox)
				.AddOkCancelButtons(ref OkButton, ref CancelButton)
				.RunDialog(this);

			if 
			(
				(e.Parameter is GraphNodeBase Parent) 
					&& 
				ReferenceEquals(Response.Result, OkButton)
					&& SiteIdTextbox.Text is { } SiteId
					&& SiteId.IsNotBlank()
			)
			{
				Return_Groups_FromGroupId_Results Result = await GetResultAsync<Return_Groups_FromGroupId_Results>
				(
					x => x with
					{
						Return_Groups_FromGroupId = new Return_Groups_FromGroupId
						{
							Include = true
						},
						Return_Groups_FromGroupId_Filter = new Return_Groups_FromGroupId_Filter
						{
							Enabled = true,
							Value = SiteId
						}
					}
				)
				.ContinueOnThisThread();

				List<GraphNodeBase> UserNodes = [];

				foreach (Group x in GetValues(Result?.Success))
				{
					UserNodes.Add(CustomGraphNodes.CreateGroup
					(
						Parent, 
						x
					));
				}

				GraphNodeEvents Events = GetEvents();
				Parent.AddChildren(Events, UserNodes);
			}
		}

		/// <summary>
		/// Builds a new handler bundle on each call. Every node attached to the tree needs one so
		/// that its expansion and property changes reach this host.
		/// </summary>
		protected GraphNodeEvents GetEvents()
		{
			return new GraphNodeEvents
			{
				GraphNode_PropertyChanged = GraphNode_PropertyChanged,
				GraphNode_GetChildrenAsync = GraphNode_GetChildrenAsync
			};
		}

		/// <summary>
		/// Loads children only when a folder node's IsExpanded changes to true and the node is not
		/// yet loaded. Collapsing, or expanding a node that has already loaded, sends no new query.
		/// </summary>
		private async void GraphNode_PropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			if 
			(
				(sender as GraphFolder) is { } UiParent
					&&
				(e.PropertyName)
					.AsText()
					.Equals("IsExpanded")
					&& UiParent.IsExpanded
					&& !UiParent.IsLoaded
			)
			{
				await GraphNode_ExpandAsync(UiParent)
					.ContinueOnThisThread();
			}
		}

		/// <summary>
		/// Passes the current handlers to the node, whose ExpandAsync in turn calls
		/// GraphNode_GetChildrenAsync.
		/// </summary>
		private Task GraphNode_ExpandAsync(GraphFolder sender)
		{
			GraphNodeEvents Events = GetEvents();
			return sender.ExpandAsync(Events);
		}

		/// <summary>
		/// Builds a node's children from its runtime type. Each check stands alone, so every branch
		/// whose type matches the sender adds to the result. A type with no branch gets an empty
		/// list. Errors from a lister are rethrown, so expansion fails instead of showing a partial
		/// list.
		/// </summary>
		private async Task<List<GraphNodeBase>> GraphNode_GetChildrenAsync(GraphFolder sender)
		{
			List<GraphNodeBase> ret = new List<GraphNodeBase>();

			// Lazy (split-up queries)
			if
			(
				(sender as CountGraphNode) is { } LazyLoader
			)
			{
				// A count node needs no query: it returns the children built earlier by
				// AddManyChildren.
				ret.Add(LazyLoader.LazyChildren);
			}

			// Root Nodes
			if ((sender as MyOrganizationGraphNode) is { } OrganizationNode)
			{
				// The organization root gets four fixed lister nodes, and their own expansion runs
				// the queries.
				ret.Add(GraphNodes.CreateOrganizationDriveLister(OrganizationNode));
				ret.Add(GraphNodes.CreateOrganizationSiteLister(OrganizationNode));
				ret.Add(GraphNodes.CreateOrganizationGroupLister(OrganizationNode));
				ret.Add(GraphNodes.CreateOrganizationUserLister(OrganizationNode));
			}

			if 
			(
				(sender as MyUserGraphNode) is { } Parent
			)
			{
				// The signed-in user's node queries the "me" user and lists that user as its
				// child.
				Return_Users_FromMe_Results? Result = await GetResultAsync<Return_Users_FromMe_Results>
				(
					x => x with
					{
						Return_Users_FromMe = new Return_Users_FromMe
						{
							Include = true
						}
					}
				)
				.DefaultAwait();

				// A lister error is surfaced here before any results are read.
				ThrowIfError(Result?.Error);

				foreach (User x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateUser
					(
						Parent, 
						x
					));
				}
			}


			//
			// Drives
			//
			if
			(
				(sender as DriveGraphNode) is { } Parent_Drives_ByDriveId
			)
			{
				// Lists the top-level folders of the drive. Each folder node keeps a reference to
				// its drive, because later folder queries need the drive id as well.
				Return_Folders_FromDriveId_Results? Result = await GetResultAsync<Return_Folders_FromDriveId_Results>
				(
					x => x with
					{
						Return_Folders_FromDriveId = new Return_Folders_FromDriveId
						{
							Include = true
						},
						Return_Folders_FromDriveId_Filter = new Return_Folders_FromDriveId_Filter
						{
							Enabled = true,
							Value = Parent_Drives_ByDriveId.Value.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);
				
				foreach (DriveItem x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateFolder
					(
						Parent_Drives_ByDriveId,
						x,
						Parent_Drives_ByDriveId.Value
					));
				}
			}

			if
			(
				(sender as FolderGraphNode) is { } Parent_Folders_ByFolderId
			)
			{
				// Folder children are looked up by the pair of drive id and folder id, both taken
				// from the folder node.
				Return_Folders_FromFolderId_Results? Result = await GetResultAsync<Return_Folders_FromFolderId_Results>
				(
					x => x with
					{
						Return_Folders_FromFolderId = new Return_Folders_FromFolderId
						{
							Include = true
						},
						Return_Folders_FromFolderId_Filter = new Return_Folders_FromFolderId_Filter
						{
							Enabled = true,
							Value = new(
								Parent_Folders_ByFolderId.Drive.Id,
								Parent_Folders_ByFolderId.Value.Id
							)
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (DriveItem x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateFolder
					(
						Parent_Folders_ByFolderId,
						x,
						Parent_Folders_ByFolderId.Drive
					));
				}
			}


			// The advanced node only offers the four "add by id" command nodes handled by the
			// AddXById methods.
			if ((sender as AdvancedGraphNode) is { } UserList)
			{
				ret.Add(CustomGraphNodes.CreateAddDriveById(UserList));
				ret.Add(CustomGraphNodes.CreateAddSiteById(UserList));
				ret.Add(CustomGraphNodes.CreateAddGroupById(UserList));
				ret.Add(CustomGraphNodes.CreateAddUserById(UserList));
			}

			//
			// Organizational Objects (Root)
			//
			if ((sender as OrganizationDrivesGraphNode) is { } Parent_OrganizationDrive)
			{
				// Lists all drives in the organization as a flat list.
				Return_Drives_FromOrganization_Results? Result = await GetResultAsync<Return_Drives_FromOrganization_Results>
				(
					x => x with
					{
						Return_Drives_FromOrganization = new Return_Drives_FromOrganization
						{
							Include = true
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (Drive x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateDrive
					(
						Parent_OrganizationDrive, 
						x
					));
				}
			}

			if ((sender as OrganizationUsersGraphNode) is { } Parent_OrganizationUsers)
			{
				Return_Users_FromOrganization_Results? Result = await GetResultAsync<Return_Users_FromOrganization_Results>
				(
					x => x with
					{
						Return_Users_FromOrganization = new Return_Users_FromOrganization
						{
							Include = true
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				// Organization users, groups and sites can be many, so these branches use
				// AddManyChildren grouping.
				AddManyChildren
				(
					ret,
					LogicalParent:Parent_OrganizationUsers,
					GetValues(Result?.Success),
					x => CustomGraphNodes.CreateUser
						(
							Parent_OrganizationUsers,
							x.Value
						)
				);
			}

			if ((sender as OrganizationGroupsGraphNode) is { } Parent_OrganizationGroups)
			{
				Return_Groups_FromOrganization_Results? Result = await GetResultAsync<Return_Groups_FromOrganization_Results>
				(
					x => x with
					{
						Return_Groups_FromOrganization = new Return_Groups_FromOrganization
						{
							Include = true
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				AddManyChildren
				(
					ret,
					LogicalParent:Parent_OrganizationGroups,
					GetValues(Result?.Success),
					x => CustomGraphNodes.CreateGroup
						(
							Parent_OrganizationGroups,
							x.Value
						)
				);
			}

			if ((sender as OrganizationSitesGraphNode) is { } Parent_OrganizationSites)
			{
				Return_Sites_FromOrganization_Results? Result = await GetResultAsync<Return_Sites_FromOrganization_Results>
				(
					x => x with
					{
						Return_Sites_FromOrganization = new Return_Sites_FromOrganization
						{
							Include = true
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				AddManyChildren
				(
					ret,
					LogicalParent: Parent_OrganizationSites,
					GetValues(Result?.Success),
					x => CustomGraphNodes.CreateSite
						(
							Parent_OrganizationSites,
							x.Value
						)
				);
			}


			if
			(
				(sender as UserGraphNode) is { } Parent_User_ByUserId
			)
			{
				// A user node shows three lister nodes, for that user's drives, sites and groups,
				// each carrying the user object.
				ret.Add(CustomGraphNodes.CreateUserDriveLister(Parent_User_ByUserId, Parent_User_ByUserId.Value));
				ret.Add(CustomGraphNodes.CreateUserSiteLister(Parent_User_ByUserId, Parent_User_ByUserId.Value));
				ret.Add(CustomGraphNodes.CreateUserGroupLister(Parent_User_ByUserId, Parent_User_ByUserId.Value));
			}

			if
			(
				(sender as UserDrivesGraphNode) is { } UserDrivesNode
			)
			{
				// Lister nodes carry the owning object, and its id filters the query. The id is
				// read with ?., so a node without a value sends a null id.
				Return_Drives_FromUserId_Results? Result = await GetResultAsync<Return_Drives_FromUserId_Results>
				(
					x => x with
					{
						Return_Drives_FromUserId = new Return_Drives_FromUserId
						{
							Include = true
						},
						Return_Drives_FromUserId_Filter = new Return_Drives_FromUserId_Filter
						{
							Enabled = true,
							Value = UserDrivesNode.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (Drive x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateDrive
					(
						UserDrivesNode, 
						x
					));
				}
			}

			if
			(
				(sender as UserSitesGraphNode) is { } UserSitesNode
			)
			{
				Return_Sites_FromUserId_Results? Result = await GetResultAsync<Return_Sites_FromUserId_Results>
				(
					x => x with
					{
						Return_Sites_FromUserId = new Return_Sites_FromUserId
						{
							Include = true
						},
						Return_Sites_FromUserId_Filter = new Return_Sites_FromUserId_Filter
						{
							Enabled = true,
							Value = UserSitesNode.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);
				
				AddManyChildren
				(
					ret,
					LogicalParent:UserSitesNode,
					GetValues(Result?.Success),
					x => CustomGraphNodes.CreateSite
						(
							UserSitesNode,
							x.Value
						)
				);
			}

			if
			(
				(sender as UserGroupsGraphNode) is { } UserGroupsNode
			)
			{
				Return_Groups_FromUserId_Results? Result = await GetResultAsync<Return_Groups_FromUserId_Results>
				(
					x => x with
					{
						Return_Groups_FromUserId = new Return_Groups_FromUserId
						{
							Include = true
						},
						Return_Groups_FromUserId_Filter = new Return_Groups_FromUserId_Filter
						{
							Enabled = true,
							Value = UserGroupsNode.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (Group x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateGroup
					(
						UserGroupsNode, 
						x
					));
				}
			}


			// Group Drives Parent
			if ((sender as GroupGraphNode) is { } Parent_Group_ByGroupId)
			{
				// A group node likewise shows lister nodes for the group's drives, sites and
				// users.
				ret.Add(CustomGraphNodes.CreateGroupDriveLister(Parent_Group_ByGroupId, Parent_Group_ByGroupId.Value));
				ret.Add(CustomGraphNodes.CreateGroupSiteLister(Parent_Group_ByGroupId, Parent_Group_ByGroupId.Value));
				ret.Add(CustomGraphNodes.CreateGroupUserLister(Parent_Group_ByGroupId, Parent_Group_ByGroupId.Value));
			}

			if ((sender as GroupDrivesGraphNode) is { } Group_Drives_ByGroupId)
			{
				Return_Drives_FromGroupId_Results? Result = await GetResultAsync<Return_Drives_FromGroupId_Results>
				(
					x => x with
					{
						Return_Drives_FromGroup = new Return_Drives_FromGroupId
						{
							Include = true
						},
						Return_Drives_FromGroup_Filter = new Return_Drives_FromGroupId_Filter
						{
							Enabled = true,
							Value = Group_Drives_ByGroupId.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (Drive x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateDrive
					(
						Group_Drives_ByGroupId, 
						x
					));
				}
			}

			if ((sender as GroupSitesGraphNode) is { } Group_Sites_ByGroupId)
			{
				Return_Sites_FromGroupId_Results? Result = await GetResultAsync<Return_Sites_FromGroupId_Results>
				(
					x => x with
					{
						Return_Sites_FromGroupId = new Return_Sites_FromGroupId
						{
							Include = true
						},
						Return_Sites_FromGroupId_Filter = new Return_Sites_FromGroupId_Filter
						{
							Enabled = true,
							Value = Group_Sites_ByGroupId.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (Site x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateSite
					(
						Group_Sites_ByGroupId,
						x
					));
				}
			}


			if
			(
				(sender as GroupUsersGraphNode) is { } Group_Users_ByGroupId
			)
			{
				Return_Users_FromGroupId_Results? Result = await GetResultAsync<Return_Users_FromGroupId_Results>
				(
					x => x with
					{
						Return_Users_FromGroupId = new Return_Users_FromGroupId
						{
							Include = true
						},
						Return_Users_FromGroupId_Filter = new Return_Users_FromGroupId_Filter
						{
							Enabled = true,
							Value = Group_Users_ByGroupId.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				AddManyChildren
				(
					ret,
					LogicalParent: Group_Users_ByGroupId,
					GetValues(Result?.Success),
					x => CustomGraphNodes.CreateUser
						(
							Group_Users_ByGroupId,
							x.Value
						)
				);
			}


			// A site node lists the site's drives directly, with no intermediate lister node.
			if
			(
				(sender as SiteGraphNode) is { } Parent_Site_BySiteId
			)
			{
				Return_Drives_FromSiteId_Results? Result = await GetResultAsync<Return_Drives_FromSiteId_Results>
				(
					x => x with
					{
						Return_Drives_FromSite = new Return_Drives_FromSiteId
						{
							Include = true
						},
						Return_Drives_FromSite_Filter = new Return_Drives_FromSiteId_Filter
						{
							Enabled = true,
							Value = Parent_Site_BySiteId.Value?.Id
						}
					}
				)
				.DefaultAwait();

				ThrowIfError(Result?.Error);

				foreach (Drive x in GetValues(Result?.Success))
				{
					ret.Add(CustomGraphNodes.CreateDrive
					(
						Parent_Site_BySiteId, 
						x
					));
				}
			}

			// The list may be empty when the node type matches no branch or the queries return
			// nothing.
			return ret;
		}

		/// <summary>
		/// Double-clicking a tree item adds a scope selection. The node type decides both the
		/// header text and which Include_Content value is stored.
		/// </summary>
		private void Explorer_ItemDoubleClick(object sender, RadRoutedEventArgs e)
		{
			if 
			(
				e.OriginalSource is RadTreeViewItem i
					&&
				i.DataContext is GraphNodeBase Node
			)
			{
				(string? Name, Include_Content? Value) = Node switch
				{
					MyUserGraphNode => ("All My Drives", new Include_Drives_ForMe()),
					OrganizationDrivesGraphNode => ("All Drives for My Organization", new Include_Drives_ForOrganization()),
					OrganizationSitesGraphNode => ("All Drives for All Sites", new Include_Drives_ForAllSites()),
					OrganizationGroupsGraphNode => ("All Drives for All Groups", new Include_Drives_ForAllGroups()),
					OrganizationUsersGraphNode => ("All Drives for All Users", new Include_Drives_ForAllUsers()),
					DriveGraphNode Drive => (null, new Include_Drives_ById { Drive_Id = Drive.Value.Id }),
					UserGraphNode User => ($"All Drives for User {User.Value.DisplayName}", new Include_Drives_ByUserId { User_Id = User.Value.Id }),
					GroupGraphNode Group => ($"All Drives for Group {Group.Value.DisplayName}", new Include_Drives_ByGroupId { Group_Id = Group.Value.Id }),
					SiteGraphNode Site => ($"All Drives for Site {Site.Value.DisplayName}", new Include_Drives_BySiteId { Site_Id = Site.Value.Id }),
					FolderGraphNode Folder => (null, new Include_Folders_ById { Drive_Id = Folder.Drive.Id, Folder_Id = Folder.Value.Id }),
					_ => ((string?)null, (Include_Content?)null)
				};

				// Nodes that map to no content, such as lister or command nodes, are ignored.
				if (Value is not null)
				{
					// Drive and folder entries have no fixed header, so a breadcrumb path is built
					// for them instead.
					if (Name.IsBlank())
					{
						LinkedList<string> LL = new();
						// Walks from the node up through Parent. AddFirst puts the root first.
						// Node types with no label give "".
						for (GraphNodeBase? Node2 = Node; Node2 is not null; Node2 = Node2.Parent)
						{
							string s = Node2 switch
							{
								MyUserGraphNode => "My Drives",
								OrganizationDrivesGraphNode => "Organizational Drives",
								OrganizationSitesGraphNode => "Sharepoint Sites",
								OrganizationGroupsGraphNode => "Groups",
								OrganizationUsersGraphNode => "Users",
								DriveGraphNode Drive => Drive.Value.Name,
								UserGraphNode User => User.Value.DisplayName,
								GroupGraphNode Group => Group.Value.DisplayName,
								SiteGraphNode Site => Site.Value.Name,
								FolderGraphNode Folder => Folder.Value.Name,
								_ => ""
							};
							LL.AddFirst(s);
						}
						// Blank segments are dropped before joining. For example, a folder
						// "Reports" in drive "Documents" under the organization drives node gives
						// "Organizational Drives > Documents > Reports".
						Name = LL.WhereIsNotBlank().Join(" > ");
					}

					// The same node can be added again, because no duplicate check is made before
					// adding.
					DataModel.Authorization_Scope_Drives_Selected.Add(new SelectionWrapper<Include_Content>
					{
						Header = Name,
						Value = Value
					});
				}
			}
		}

		/// <summary>
		/// Clears the current roots and adds freshly initialized ones, which also drops every
		/// loaded subtree.
		/// </summary>
		private void GraphNodes_Reset()
		{
			DataModel.RootGraphNodeContainer.Clear();
			GraphNodeEvents Events = GetEvents();
			foreach (GraphNodeBase Node in CustomGraphNodes.CreateRoots())
			{
				Node.Initialize(Events);
				DataModel.RootGraphNodeContainer.Add(Node);
			}
		}

		/// <summary>
		/// GetValues overloads turn a null result into an empty array and sort without regard to
		/// case, by ToUpperInvariant of the name or display name after Coalesce.
		/// </summary>
		private static ImmutableArray<DriveItem>   GetValues(IEnumerable<DriveItem>?   Input)
		{
			return (Input ?? [])
				.OrderBy(x => x.Name                .Coalesce().ToUpperInvariant())
				.ToImmutableArray();
		}

		private static ImmutableArray<Site>        GetValues(IEnumerable<Site>?        Input)
		{
			return (Input ?? [])
				.OrderBy(x => x.DisplayName         .Coalesce().ToUpperInvariant())
				.ToImmutableArray();
		}

		private static ImmutableArray<User>        GetValues(IEnumerable<User>?        Input)
		{
			return (Input ?? [])
				.OrderBy(x => x.DisplayName         .Coalesce().ToUpperInvariant())
				.ToImmutableArray();
		}

		private static ImmutableArray<Drive>       GetValues(IEnumerable<Drive>?       Input)
		{
			return (Input ?? [])
				.OrderBy(x => x.Name                .Coalesce().ToUpperInvariant())
				.ToImmutableArray();
		}

		private static ImmutableArray<Group>       GetValues(IEnumerable<Group>?       Input)
		{
			return (Input ?? [])
				.OrderBy(x => x.DisplayName   .Coalesce().ToUpperInvariant())
				.ToImmutableArray();
		}

		/// <summary>
		/// Rethrows the exception object carried in a lister result. A null value means success.
		/// </summary>
		private void ThrowIfError(Exception? ex)
		{
			if (ex is not null)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Runs the engine once with lister options and keeps the first returned object of type T,
		/// or default when none is present.
		/// </summary>
		private async Task<T?> GetResultAsync<T>
		(
			Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions
		)
		{
			ImmutableArray<object> Stats = await InvokeAsync
			(
				CreateLister(ModifyOptions)	
			)
			.DefaultAwait();
			return Stats.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Base lister options always contain the signed-in API clients from the authorization
		/// model. The caller's `with` expression then turns on its own include and filter settings.
		/// </summary>
		private MigrationEngineOptions CreateLister
		(
			Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions
		)
		{
			MigrationEngineOptions Options = new MigrationEngineOptions
			{
				Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
				{
					Enabled = true,
					Value = DataModel.Authorization.Authorization_ApiClients.ToImmutableArray()
				}
			};
			MigrationEngineOptions Options2 = ModifyOptions(Options);

			return Options2;
		}

		/// <summary>
		/// Arguments passed to AddManyChildren creators. The creators in this class read only
		/// Value.
		/// </summary>
		private record AddManyChildrenArgs<TChild> : DisplayRecord
		{
			/// <summary>
			/// The node the item belongs to, which is the same at every level of grouping.
			/// </summary>
			public required GraphNodeBase LogicalParent { get; init; }

			/// <summary>
			/// The node the item is shown under: the logical parent at top level, otherwise the
			/// enclosing count node.
			/// </summary>
			public required GraphNodeBase UiParent { get; init; }

			public required TChild Value { get; init; }
		}
	}
}
