/*
 * Provides the WPF wizard's button and navigation handlers for a migration. These cover testing
 * and creating a project database, checking a SQL Server target database, folder or file, and
 * starting or cancelling an export. Each check logs its progress, catches its own exceptions and
 * returns a bool instead of throwing. The general-page verifier runs a chosen chain of these
 * checks, then sets the data model to the data-selection page or back to the general page. Export
 * runs are guarded by a flag and a token source on the data model, and the cancel handler reads
 * both.
 */
using System.Windows;

using Framework;

using Microsoft.Data.SqlClient;

using Telerik.Windows.Controls;

using UniversalMigrator.Agents;
using UniversalMigrator.Migrator;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Wpf;

public static class MigrationHandlers
{
    /// <summary>
    /// Creates the project database through MigrationDbConnection.EnsureCreatedAsync on a
    /// thread-pool thread so the UI thread stays free. It returns true only if nothing throws;
    /// otherwise it logs the exception and reports a connection error.
    /// </summary>
    public static async Task<bool> Project_Create_Click_Async(object sender, RoutedEventArgs e, ILogger? Logger, DatabaseConnectionType Project_ConnectionType, string Project_ConnectionString)
    {
        sender.Ignore();
        bool ret = false;

        // Handlers called from other handlers pass null for e, so the event is marked handled only
        // when a real UI event is present.
        if (e is not null)
            e.Handled = true;
        try
        {
            Logger?.Information("Creating Database...");

            // Connect and EnsureCreatedAsync both run inside Task.Run, so any exception they raise
            // surfaces at this await and lands in the catch below.
            await Task.Run(async () =>
                await MigrationDbConnection
                        .Connect(Project_ConnectionString, Project_ConnectionType)
                        .EnsureCreatedAsync()
                        .DefaultAwait())
                .ContinueOnThisThread();

            ret = true;
        }
        catch (Exception ewx)
        {
            Logger?.Error(ewx);
        }

        if (ret)
        {
            Logger.Success();
        }
        else
        {
            // Any failure, including one during creation rather than connection, is reported with
            // this same message.
            Logger?.Information("Error Connecting!");
        }

        return ret;
    }

    /// <summary>
    /// Tests a connection string by opening a SqlConnection, and success means Open returned
    /// without throwing. Only the SQL Server client is used here, whatever connection type the
    /// project uses.
    /// </summary>
    public static async Task<bool> Database_Verify_Click_Async(object sender, RoutedEventArgs e, ILogger? Logger, string ConnectionString)
    {
        sender.Ignore();
        bool ret = false;

        if (e is not null)
            e.Handled = true;

        try
        {
            Logger?.Information("Testing Database...");

            await Task.Run(() =>
            {
                // The using declaration disposes the connection when the lambda ends, so the test
                // leaves no open connection behind.
                using var connection = new SqlConnection(ConnectionString);

                connection.Open();
            })
            .ContinueOnThisThread();

            Logger.Success();

            ret = true;
        }
        catch (Exception ewx)
        {
            Logger?.Error(ewx);
        }

        return ret;
    }

    /// <summary>
    /// Asks the project context whether it can connect. Unlike the create handler, the try sits
    /// inside the worker lambda, and CanConnectAsync returning false is handled the same way as an
    /// exception.
    /// </summary>
    public static async Task<bool> Project_Verify_Click_Async(object sender, RoutedEventArgs e, ILogger? Logger, DatabaseConnectionType Project_ConnectionType, string Project_ConnectionString)
    {
        sender.Ignore();
        bool ret = false;

        if (e is not null)
            e.Handled = true;

        Logger?.Information("Testing Database...");

        await Task.Run(async () =>
        {
            try
            {
                bool connected = await MigrationDbConnection.Connect(Project_ConnectionString, Project_ConnectionType).Database.CanConnectAsync().DefaultAwait();

                // ret is captured by the lambda and read after the await completes, which is how
                // the result gets back from the worker thread.
                ret = connected;

            }
            catch (Exception exc)
            {
                Logger?.Error(exc);
                ret = false;

            }

        })
        .ContinueOnThisThread();

        if (ret)
        {
            Logger.Success();
        }
        else
        {
            Logger?.Error("Error Connecting!");
        }

        return ret;
    }
    /// <summary>
    /// Runs every verifier in array order and ANDs their results. It then picks the next wizard
    /// page on the data model: data selection on success, general on failure.
    /// </summary>
    public static async Task<bool> Wizard_Page_IsGeneral_Verifying_Async<TMigrationDataModel>(object sender, NavigationButtonsEventArgs e, TMigrationDataModel DataModel, ILogger? Logger, params Func<object, NavigationButtonsEventArgs, TMigrationDataModel, ILogger?, Task<bool>>[] Verifiers)
        where TMigrationDataModel : MigrationDataModel
    {

        bool ret = true;

        LinkedList<Func<object, NavigationButtonsEventArgs, TMigrationDataModel, ILogger?, Task<bool>>> list = new();

        // This leading always-true entry makes an empty Verifiers array yield true.
        list.Add((_, _, _, _) => Task.Run(() => true));
        list.Add(Verifiers);

        foreach (var item in list)
        {
            // The &= still evaluates each verifier after an earlier one fails, so every check runs
            // and logs. Example: project true and folder false give true & true & false = false,
            // which sends the wizard back to the general page.
            ret &= await item(sender, e, DataModel, Logger)
                .ContinueOnThisThread();
        }

        if (ret)
        {
            DataModel.Wizard_Page_IsDataSelection = true;

        }
        else
        {
            DataModel.Wizard_Page_IsGeneral = true;
        }

        return ret;

    }

    /// <summary>
    /// Checks only that the project database is reachable; it never creates it.
    /// </summary>
    public static async Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyProject_Internal_Async<TMigrationDataModel>(object sender, NavigationButtonsEventArgs e, TMigrationDataModel DataModel, ILogger? Logger)
        where TMigrationDataModel : MigrationDataModel
    {
        bool ret = false;

        e.Ignore();

        Logger?.Information("Verifying Project database...");

        // Passes null for both the event args and the logger, so the nested handler neither marks
        // an event handled nor writes its own messages. This method logs the outcome instead.
        bool ProjectExists = await Project_Verify_Click_Async(sender, null, null, DataModel.Project_ConnectionType, DataModel.Project_ConnectionString)
            .ContinueOnThisThread();

        if (ProjectExists)
        {
            Logger.Success();
        }
        else
        {
            Logger.UnableToConnect();
        }

        if (ProjectExists)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Works like the plain project check, but if the database is unreachable it tries to create it
    /// and then verifies again. It returns true only when the final check connects.
    /// </summary>
    public static async Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateProject_Internal_Async<TMigrationDataModel>(object sender, NavigationButtonsEventArgs e, TMigrationDataModel DataModel, ILogger? Logger)
        where TMigrationDataModel : MigrationDataModel
    {
        bool ret = false;

        e.Ignore();

        Logger?.Information("Verifying Project database...");

        bool ProjectExists = await Project_Verify_Click_Async(sender, null, null, DataModel.Project_ConnectionType, DataModel.Project_ConnectionString)
            .ContinueOnThisThread();

        if (ProjectExists)
        {
            Logger.Success();
        }
        else
        {
            Logger.UnableToConnect();
            Logger?.Information("Attempting to create the Project database...");

            bool ProjectCreated = await Project_Create_Click_Async(sender, null, null, DataModel.Project_ConnectionType, DataModel.Project_ConnectionString)
                .ContinueOnThisThread();

            if (ProjectCreated)
            {
                Logger.Success();

                // Verifying again after creation makes success depend on an actual connection, not
                // merely on EnsureCreatedAsync not throwing.
                ProjectExists = await Project_Verify_Click_Async(sender, null, null, DataModel.Project_ConnectionType, DataModel.Project_ConnectionString)
                    .ContinueOnThisThread();
            }
            else
            {
                Logger?.Warning("Unable to create Project database...");
            }
        }

        if (ProjectExists)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Checks the target connection string with the SQL Server test. Unlike the project checks it
    /// is private and adds no failure message of its own.
    /// </summary>
    static async Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyTarget_Internal_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        bool ret = false;

        e.Ignore();

        Logger?.Information("Verifying Target database...");

        bool TargetExists = await Database_Verify_Click_Async(sender, null, null, DataModel.Target_ConnectionString)
            .ContinueOnThisThread();

        if (TargetExists)
        {
            Logger.Success();
        }

        if (TargetExists)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Ensures the computed target folder exists, creating it when missing. A blank path yields
    /// false, and any exception from the path computation or CreateDirectory is logged and yields
    /// false.
    /// </summary>
    public static async Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateTargetFolder_Internal_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        bool ret = false;

        e.Ignore();

        Logger?.Information("Verifying Target Folder...");

        await Task.Run(() =>
        {
            try
            {
                var path = DataModel.Target_Path_Computed();

                if (path.IsBlank())
                {
                    Logger?.Error("The Target Folder is blank");                    
                }
                else
                {
                    if (Directory.Exists(path))
                    {
                        ret = true;
                    }
                    else
                    {
                        Logger?.Information("Creating Target Folder...");
                        // Directory.CreateDirectory also creates any missing parent folders along
                        // the path.
                        Directory.CreateDirectory(path);
                        ret = true;
                    }
                }

                Logger.Success();
            }
            catch (Exception exc)
            {
                Logger?.Error(exc);
            }
        })
        .ContinueOnThisThread();

        return ret;
    }

    /// <summary>
    /// Requires the computed target path to name an existing file; unlike the folder check, it
    /// creates nothing.
    /// </summary>
    public static async Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateTargetFile_Internal_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        bool ret = false;

        e.Ignore();

        Logger?.Information("Verifying Target...");

        await Task.Run(() =>
        {
            try
            {
                var path = DataModel.Target_Path_Computed();

                // Blank and missing paths take the same error branch, so both return false.
                if (path.IsBlank() || File.Exists(path) is false)
                {
                    Logger?.Error("The file {path} does not exist", path);
                }
                else
                {
                    ret = true;
                }

                Logger.Success();
            }
            catch (Exception exc)
            {
                Logger?.Error(exc);
            }
        })
        .ContinueOnThisThread();

        return ret;
    }

    /// <summary>
    /// Each wrapper below fixes one chain of verifiers for the general page so that a single method
    /// can be bound as the handler. The generic type is inferred as MigrationDataModel.
    /// </summary>
    public static Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyProject_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        var ret = Wizard_Page_IsGeneral_Verifying_Async(sender, e, DataModel, Logger, Wizard_Page_IsGeneral_Verifying_VerifyProject_Internal_Async);

        return ret;
    }

    public static Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateProject_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        var ret = Wizard_Page_IsGeneral_Verifying_Async(sender, e, DataModel, Logger, Wizard_Page_IsGeneral_Verifying_VerifyCreateProject_Internal_Async);

        return ret;
    }

    public static Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateProjectAndTargetFolder_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        // Project creation runs before the folder check because verifiers run in the order they
        // are passed.
        var ret = Wizard_Page_IsGeneral_Verifying_Async(sender, e, DataModel, Logger, Wizard_Page_IsGeneral_Verifying_VerifyCreateProject_Internal_Async, Wizard_Page_IsGeneral_Verifying_VerifyCreateTargetFolder_Internal_Async);

        return ret;
    }

    public static Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateProjectAndTargetFile_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        var ret = Wizard_Page_IsGeneral_Verifying_Async(sender, e, DataModel, Logger, Wizard_Page_IsGeneral_Verifying_VerifyCreateProject_Internal_Async, Wizard_Page_IsGeneral_Verifying_VerifyCreateTargetFile_Internal_Async);

        return ret;
    }

    public static Task<bool> Wizard_Page_IsGeneral_Verifying_VerifyCreateProjectAndTarget_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        var ret = Wizard_Page_IsGeneral_Verifying_Async(sender, e, DataModel, Logger, Wizard_Page_IsGeneral_Verifying_VerifyCreateProject_Internal_Async, Wizard_Page_IsGeneral_Verifying_VerifyTarget_Internal_Async);

        return ret;
    }

    /// <summary>
    /// Runs one export on a worker thread with a fresh token source stored on the data model, where
    /// Wizard_Cancel_Async can reach it. When an export is already in progress, the call does
    /// nothing.
    /// </summary>
    public static async Task Wizard_Page_IsExport_Async<TMigrationDataModel>(TMigrationDataModel DataModel, Func<TMigrationDataModel, CancellationToken, Task> ExporterAsync, ILogger? Logger)
        where TMigrationDataModel : MigrationDataModel
    {
        if (DataModel.Wizard_Page_IsExport_Exporting is false)
        {
            DataModel.Wizard_Page_IsExport_Exporting = true; // safety
            // A new source for each run means an earlier cancellation does not carry over to the
            // next export.
            DataModel.Wizard_Page_IsExport_Exporting_TokenSource = new SafeCancellationTokenSource();

            try
            {
                await Task.Run(() => ExporterAsync(DataModel, DataModel.Wizard_Page_IsExport_Exporting_TokenSource.Token))
                    .ContinueOnThisThread();
            }
            catch (Exception exc)
            {
                // A cancelled or failed export is logged here instead of propagating, so execution
                // continues to the flag reset below.
                Logger?.Error(exc);
            }

            DataModel.Wizard_Page_IsExport_Exporting = false;
        }
    }

    /// <summary>
    /// Starts the export only when the wizard is on the export page; on any other page, finishing
    /// does nothing.
    /// </summary>
    public static async Task Wizard_Finish_Async<TMigrationDataModel>(
        object sender,
        NavigationButtonsEventArgs e,
        TMigrationDataModel DataModel,
        Func<TMigrationDataModel, CancellationToken, Task> ExporterAsync,
        ILogger? Logger)
        where TMigrationDataModel : MigrationDataModel
    {
        sender.Ignore();
        e.Ignore();

        if (DataModel.Wizard_Page_IsExport)
        {
            await Wizard_Page_IsExport_Async(DataModel, ExporterAsync, Logger)
            .ContinueOnThisThread();
        }
    }

    /// <summary>
    /// Requests cancellation of a running export through the stored token source. It does not wait
    /// for the export to stop, and it does nothing when no export is running.
    /// </summary>
    public static async Task Wizard_Cancel_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        sender.Ignore();
        e.Ignore();

        if (DataModel.Wizard_Page_IsExport)
        {
            if (DataModel.Wizard_Page_IsExport_Exporting)
            {
                Logger.Canceling();

                // The property is read once into a local so that the null check and the cancel act
                // on the same instance.
                var x = DataModel.Wizard_Page_IsExport_Exporting_TokenSource;

                if (x is not null)
                {
                    await x.CancelAsync()
                        .ContinueOnThisThread();
                }
            }
        }
    }

    /// <summary>
    /// Going back from data selection jumps straight to the general page's index, overriding the
    /// page the navigation picked.
    /// </summary>
    public static Task Wizard_Previous_Async(object sender, NavigationButtonsEventArgs e, MigrationDataModel DataModel, ILogger? Logger)
    {
        sender.Ignore();
        Logger.Ignore();

        if (DataModel.Wizard_Page_IsDataSelection)
        {
            e.SelectedPageIndex = DataModel.Wizard_Page_IsGeneral_Index;
        }


        return Task.CompletedTask;
    }

    /// <summary>
    /// Turns each action into a task through AsThreadedTasks and completes once all of them have
    /// finished.
    /// </summary>
    public static async Task ExporterAsync(
        IEnumerable<Func<Task>> Actions)
    {        

        await Actions
            .AsThreadedTasks()
            .WhenAllAsync()
            .DefaultAwait();
    }
}
