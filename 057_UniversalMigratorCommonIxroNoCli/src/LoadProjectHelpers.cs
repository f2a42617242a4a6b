/*
 * Loads Clio data for a WPF migration window. The public click handler gets a cached API client
 * from a connection dialog, sets the data model's loading flag and runs the private loader on a
 * thread-pool thread. The loader logs the signed-in user and synchronizes practice areas, users,
 * contacts and matters into the client's cache at the same time. It then joins each cached matter
 * to its attorney, client and practice area as a flat, all-string view, and hands the list to the
 * caller's Action. Errors raised while loading are logged, not rethrown.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using System;
using System.Collections.Generic;
using UniversalMigrator.Common.IxroNo.Wpf;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace UniversalMigrator.Common.IxroNo.Clio.Wpf.LoadProject
{
	public static class LoadProjectHelpers
	{
		public static async Task Project_Load_Click<TArgs>(
			object sender,
			RoutedEventArgs e,
			DependencyObject Control,
			MainWindowModelBase DataModel,
			TArgs Args,
			Action<TArgs, CachedApiClient, List<MatterJsonView>> Action)
			where TArgs : MigrationWindowExtenderArgsBase
		{
			// Marking the routed event handled stops it from bubbling to parent elements once this
			// handler has started.
			e.Handled = true;

			CachedApiClient? Connection = GetConnectionWindow.GetConnection(Control, DataModel: DataModel, Logger: Args.Logger);
			// A null connection ends the handler before the loading flag is set, so the Action
			// never runs.
			if (Connection == null)
			{
				return;
			}

			Window? window = Window.GetWindow(Control);
			window?.ActivateAndBringToFront();

			MainWindowModelBase DM = DataModel;

			try
			{
				DM.Project_IsLoading = true;
				// Task.Run keeps the network calls and the join off the UI thread.
				List<MatterJsonView> MatterViews = await Task.Run(() => Project_Load_Click(ApiClient: Connection, Args: Args)).ContinueOnThisThread();
				// Runs only if loading did not throw. If the join failed inside the loader, the
				// Action still runs but gets an empty list.
				Action(Args, Connection, MatterViews);
			}
			catch (Exception ex)
			{
				Args.Logger.Error(ex);
			}
			finally
			{
				// Clears the flag on success and on failure alike, so the UI never stays stuck in
				// the loading state.
				DM.Project_IsLoading = false;
			}
		}

		private static async Task<List<MatterJsonView>> Project_Load_Click(
			CachedApiClient ApiClient,
			MigrationWindowExtenderArgsBase Args)
		{
			UserJson ApplicationUser = await ApiClient.Users.GetCurrentUser.ByRequest().InvokeAsync().DefaultAwait();
			Args.Logger.Information("Authenticated to Clio as {UserName}({UserEmail})", ApplicationUser.Name, ApplicationUser.Email, ApplicationUser);

			Args.Logger.Information("Loading data from Clio.  This may take a few minutes...");
			// All four synchronizations run together with the Override scope. A failure in any of
			// them is not caught here and goes up to the click handler's catch.
			await new Func<Task>[] {
				async () =>
				{
					Args.Logger.Information("Loading Practice Areas...");
					await ApiClient.PracticeAreas.Synchronize.SynchronizeAsync(CYNOVIA.Clio.Caching.Operations.SynchronizationScope.Override).DefaultAwait();
					Args.Logger.Information("Loaded Practice Areas!");
				},
				async () =>
				{
					Args.Logger.Information("Loading Users...");
					await ApiClient.Users.Synchronize.SynchronizeAsync(CYNOVIA.Clio.Caching.Operations.SynchronizationScope.Override).DefaultAwait();
					Args.Logger.Information("Loaded Users!");
				},
				async () =>
				{
					Args.Logger.Information("Loading Contacts...");
					await ApiClient.Contacts.Synchronize.SynchronizeAsync(CYNOVIA.Clio.Caching.Operations.SynchronizationScope.Override).DefaultAwait();
					Args.Logger.Information("Loaded Contacts!");
				},
				async () =>
				{
					Args.Logger.Information("Loading Matters...");
					await ApiClient.Matters.Synchronize.SynchronizeAsync(CYNOVIA.Clio.Caching.Operations.SynchronizationScope.Override).DefaultAwait();
					Args.Logger.Information("Loaded Matters!");
				}
				}.WhenAllAsync().DefaultAwait();

			List<MatterJsonView> ret = new();

			try
			{
				// The cache is read only after every synchronization has finished, so the lookups
				// see the refreshed data.
				System.Collections.Immutable.ImmutableDictionary<long, PracticeAreaJson> PracticeAreas = await ApiClient.PracticeAreas.Cache.WhereJsonAsync().DefaultAwait();
				System.Collections.Immutable.ImmutableDictionary<long, UserJson>? Users = await ApiClient.Users.Cache.WhereJsonAsync().DefaultAwait();
				System.Collections.Immutable.ImmutableDictionary<long, ContactJson>? Contacts = await ApiClient.Contacts.Cache.WhereJsonAsync().DefaultAwait();
				System.Collections.Immutable.ImmutableDictionary<long, MatterJson> Matters = await ApiClient.Matters.Cache.WhereJsonAsync().DefaultAwait();

				// PLINQ without AsOrdered does not keep the order of the matters. A missing link
				// leaves its fields empty: a matter with no client gets Client_Id "" and
				// Client_Name "", because a null interpolates to "". Client_DisplayNumber,
				// Matter_Name, Location_Id and Location_Name are always "".
				ret
					= Matters
					.Values
					.AsParallel()
					.Select(Matter => new
					{
						Matter = Matter,
						Responsible_Attorney = Users.TryGetValue(Matter.Responsible_Attorney?.Id)
					})
					.Select(e => new
					{
						e.Matter,
						e.Responsible_Attorney,
						Client = Contacts.TryGetValue(e.Matter.Client?.Id)
					})
					.Select(e => new
					{
						e.Matter,
						e.Responsible_Attorney,
						e.Client,
						PracticeArea = PracticeAreas.TryGetValue(e.Matter.Practice_Area?.Id)
					})
					.Select
					(e => new
					{
						Source = e,
						View = new MatterJsonView()
						{
							Id = $"{e.Matter?.Id}",

							Client_Id = $"{e.Client?.Id}",
							Client_DisplayNumber = "",
							Client_Name = e.Client?.Name ?? "",

							Matter_Id = $"{e.Matter?.Id}",
							Matter_DisplayNumber = e.Matter?.Display_Number ?? "",
							Matter_Name = "",
							Matter_Description = e.Matter?.Description ?? "",
							Matter_Status = $"{e.Matter?.Status}",

							PracticeArea_Id = $"{e.PracticeArea?.Id}",
							PracticeArea_Name = e.PracticeArea?.Name ?? "",

							ResponsibleAttorney_Id=$"{e.Responsible_Attorney?.Id}",
							ResponsibleAttorney_Name = e.Responsible_Attorney?.Name ?? "",

							Location_Id = "",
							Location_Name = "",
							Location_Description = e.Matter?.Location ?? ""
						}
					})
					.Select(e => e.View)
					.ToList();

			}
			catch (Exception ex)
			{
				// A join failure leaves ret as the empty list it started as.
				Args.Logger.Error(ex);
			}

			return ret;
		}
	}
}
