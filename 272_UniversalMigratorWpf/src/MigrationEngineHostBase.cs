/*
 * Base WPF control for a migration wizard host: subclasses supply the project, target and execute
 * hooks, and the static helpers give them ready-made checks. Each verify helper passes one
 * connection or path from the MigrationDataModel to MigrationHandlers2 and returns its boolean
 * verdict. Execution runs the engine through a chain of contributors built from GetExtenders.
 * Authentication runs the options through the wizard's task runner, then stores the successful API
 * clients on the authorization model. A command handler writes a filter CSV for a table type and
 * opens it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Framework;

using Microsoft.EntityFrameworkCore;

using Telerik.Windows.Controls;

using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Wpf;

public abstract class MigrationEngineHostBase :
	UserControl
{
	/// <summary>
	/// Hooks the subclass maps to wizard steps, often by delegating to the static helpers below.
	/// </summary>
	protected abstract Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args);
	protected abstract Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args);
	protected abstract Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args);

	/// <summary>
	/// Constant results for steps that need no real check; the arguments are ignored.
	/// </summary>
	protected static Task<bool> AlwaysTrueAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM) => AlwaysAsync(args, Logger, DM, true);
	protected static Task<bool> AlwaysFalseAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM) => AlwaysAsync(args, Logger, DM, false);

	protected static Task<T> AlwaysAsync<T>(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM, T Value) => Task.FromResult(Value);

	protected static async Task<bool> CreateProjectDatabaseAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM)
	{
		var ret = true;
		// ret starts true and is combined with &=, so the result is exactly the handler's verdict.
		ret &= await MigrationHandlers2.CreateProjectAsync(Logger, DM.Project_Connection.ConnectionType, DM.Project_Connection.ConnectionString);
		return ret;
	}
	protected static async Task<bool> VerifyProjectDatabaseAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM)
	{
		var ret = true;
		ret &= await MigrationHandlers2.VerifyDatabaseAsync(Logger, DM.Project_Connection.ConnectionType, DM.Project_Connection.ConnectionString);
		return ret;
	}
	protected static async Task<bool> VerifyNothingAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM)
	{
		return true;
	}
	protected static async Task<bool> VerifyTargetDatabaseAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM)
	{
		var ret = true;
		ret &= await MigrationHandlers2.VerifyDatabaseAsync(Logger, DM.Target_Connection.ConnectionType, DM.Target_Connection.ConnectionString);
		return ret;
	}
	protected static async Task<bool> VerifySourceFileAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM)
	{
		var ret = true;
		// If the data model has no include object, null is passed as the path.
		ret &= await MigrationHandlers2.VerifyFilePathAsync(Logger, DM.IInclude_SourceFile_FullPath()?.TryGetValue());
		return ret;
	}
	protected static async Task<bool> VerifyRootPathAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM)
	{
		var ret = true;
		ret &= await MigrationHandlers2.VerifyFolderPathAsync(Logger, DM.IInclude_DocumentContent_RootPath()?.TryGetValue());
		return ret;
	}
	protected static async Task<bool> VerifyCachePathAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM, string Folder)
	{
		var ret = true;
		ret &= await MigrationHandlers2.VerifyFolderPathAsync(Logger, Folder);
		return ret;
	}
	/// <summary>
	/// Overload that reads the cache folder from the data model rather than taking it as an
	/// argument.
	/// </summary>
	protected static Task<bool> VerifyCachePathAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DM) => VerifyCachePathAsync(args, Logger, DM, DM.IInclude_DocumentContent_CachePath()?.TryGetValue());

	protected static async Task<bool> VerifyTargetApiClientsAsync<TApiClient>(UniversalWizard2EventArgs args, ILogger Logger, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Auth)
	{
		var ret = false;

		// Succeeds only when at least one API client has been stored by AfterAuthenticationAsync;
		// otherwise the missing authentication is logged and false is returned.
		if (Auth.Authorization_ApiClients.Any() == true)
		{
			ret = true;
		}
		else
		{
			Logger.AuthenticationError_NoAuthentication();
		}
		return ret;
	}

	protected async Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args, ILogger Logger, MigrationEngineOptionsBase Options)
	{
		// Clears the execute page's extensions on the sender's UI thread and waits, so
		// contributors start from an empty list.
		await args.Sender.Dispatcher.InvokeAsync(() => args.Sender.Page_Execute_Extensions.Clear()).Task;

		// The innermost link of the chain invokes the engine itself with the options from the
		// args.
		Func<MigrationEngineHostContributorArgs, Task>? Next = async NextArgs => await MigrationEngineHostBase.InvokeAsync(NextArgs.Options, NextArgs.Logger, NextArgs.Args.Token);
		var Extenders = (this.GetExtenders?.Invoke()).EmptyIfNull().OrderBy(x => x.GetPriority()).ToList();
		// After ascending sort and reversal the loop wraps from the highest priority inward. With
		// priorities 1, 2, 3 the wrap order is 3, 2, 1, so priority 1 is outermost and runs first,
		// and the engine runs last.
		Extenders.Reverse();
		foreach (var Current in Extenders)
		{
			// Inner captures the current chain before Next is replaced, so each contributor's Next
			// points at the previously built link.
			var Inner = Next;
			// The with expression copies the args and gives this contributor its own Next.
			Next = NextArgs => Current.ExecuteAsync(NextArgs with { Next = Inner });
		}

		var Args = new MigrationEngineHostContributorArgs { Host = this, Args = args, Logger = Logger, Options = Options, Next = Next };

		// Returns true once the chain completes; exceptions from contributors or the engine
		// propagate.
		await Next(Args);

		return true;
	}

	/// <summary>
	/// A null delegate or null result is passed through EmptyIfNull, leaving the engine as the only
	/// link.
	/// </summary>
	public required Func<IEnumerable<MigrationEngineHostContributorBase>?>? GetExtenders { protected get; init; }

	protected static async Task<ImmutableArray<object>> InvokeAsync(MigrationEngineOptionsBase Input, ILogger? Logger = null, CancellationToken Token = default)
	{
		// Drains the options' async results into an immutable array.
		return [.. await Input.InvokeAsync(Logger, Token).ToListAsync()];
	}

	protected void StopAuthenticating(object sender, System.Windows.RoutedEventArgs e, AuthenticationDataModel DataModel)
	{
		e.Handled = true;
		DataModel.Cancel();
	}

	protected async Task<ImmutableArray<object>?> StartAuthenticationAsync<TApiClient>(object sender, System.Windows.RoutedEventArgs e, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization, UniversalWizard2 Wizard) where TApiClient : class
	{
		sender.Ignore();

		e.Handled = true;

		// The authenticating flag is raised for the whole wizard task and cleared after it
		// returns.
		DataModel.Wizard_Page_Authorization_IsAuthenticating = true;

		static async Task<ImmutableArray<object>> handler(UniversalWizard2EventArgs args, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization,
			object sender, System.Windows.RoutedEventArgs e,
			MigrationEngineHostBase Host)
		{
			var ret = await MigrationEngineHostBase.InvokeAsync(Options, Logger, args.Token);
			await Host.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, ret);
			return ret;
		}

		void onstart(UniversalWizard2EventArgs args, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization)
		{
			// Hands the wizard's controller to the authorization model when the task starts.
			Authorization.IsBusyController = args.Controller;
		}

		// ContinueOnThisThread resumes on the calling thread so the flag, window lookup and
		// activation run there.
		var Result = await Wizard.InvokeTaskAsync(async x => await handler(x, Logger, Options, DataModel, Authorization, sender, e, this), x => onstart(x, Logger, Options, DataModel, Authorization)).ContinueOnThisThread();
		DataModel.Wizard_Page_Authorization_IsAuthenticating = false;

		this.ParentOfType<Window>()?.ActivateAndBringToFront();

		// A null wizard result gives null instead of an empty array.
		return Result?.Value;
	}

	protected virtual async Task AfterAuthenticationAsync<TApiClient>(object sender, System.Windows.RoutedEventArgs e, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization, ImmutableArray<object> Values) where TApiClient : class
	{
		// Keeps only results of the matching client type that succeeded and carry a non-null
		// client.
		var ApiClients = Values.OfType<AuthenticationAgentResults<TApiClient>>().Where(x => x.Success == true && x.Client != null).Select(x => x.Client).ToList();
		if (ApiClients != null)
		{
			Authorization.Authorization_ApiClients.Add(ApiClients);
		}
	}

	protected void OpenFilterCsv(object sender, ExecutedRoutedEventArgs e, bool Filter_Ids_FromCsv_CachePath, string Filter_Ids_FromCsv_CachePath_Path)
	{
		e.Handled = true;

		// Only a Type parameter does anything; any other parameter leaves the command handled with
		// no action.
		var TableName = e.Parameter as Type;

		if (TableName != null)
		{
			try
			{
				var CsvGenerationAgent = new UniversalMigrator.Agents.Filter_Ids_FromCsv_CachePath(TableName) { Enabled = Filter_Ids_FromCsv_CachePath, Value = Filter_Ids_FromCsv_CachePath_Path };

				// The CSV is only created and opened when both the table name and the path are
				// non-blank.
				if (CsvGenerationAgent.TableName.IsNotBlank() && CsvGenerationAgent.Value is { } Path && Path.IsNotBlank())
				{
					var AdjustedPath = UniversalMigrator.Agents.Include_FullPath_ToCsvs.InitializeCsv<Filter_Csv>(CsvGenerationAgent);

					// The adjusted path returned by InitializeCsv is the file that is launched.
					var PSI = new System.Diagnostics.ProcessStartInfo { FileName = AdjustedPath };
					PSI.ShellExecute();
				}
			}
			catch (Exception ex)
			{
				// Any failure is swallowed, so the command silently does nothing.
				ex.Ignore();
			}
		}
	}
}
