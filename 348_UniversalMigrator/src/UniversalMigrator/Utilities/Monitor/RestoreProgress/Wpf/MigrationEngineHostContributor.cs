/*
 * Runs a restore progress monitor alongside injector runs that have a project database.
 * ExecuteAsync starts WatchAsync on a background task and waits until the monitor handles its
 * first group or stops. It then continues the contributor chain, and afterwards cancels and awaits
 * the watcher. WatchAsync streams groups from a new migration options instance over the same
 * project. It pushes each MetricResult into a view on the UI dispatcher and creates the tab
 * lazily.
 */
namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;
using UniversalMigrator.Utilities.Monitor.RestoreProgress;
using Telerik.Windows.Controls;
using System.Windows.Controls;

class MigrationEngineHostContributor : MigrationEngineHostContributorBase
{
    public override long GetPriority()
    {
        return 3000;
    }

    public override async Task ExecuteAsync(MigrationEngineHostContributorArgs Args)
    {
        Args.Logger.Ignore();

        // Only injector options that are not also migration options get monitored; anything else,
        // and a run without a project database, falls through to the plain Next call at the end.
        if (Args.Options is InjectorEngineOptionsBase & Args.Options is not MigrationEngineOptions)
        {
            var Project = Args.Options.Project_Database;

            if (Project is not null)
            {
                // Linked to the wizard token, so either a wizard cancel or the finally block below
                // stops the watcher.
                using var Lifetime = SafeCancellationTokenSources.CreateLinkedTokenSource(Args.Args.Token);
                // Continuations run asynchronously so that completing this from the watcher does
                // not run the rest of ExecuteAsync inline on the watcher's thread.
                var FirstLoop = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

                var Watch = Task.Run(() => WatchAsync(Project, Args.Host.Dispatcher, Args.Host, Args.Args, FirstLoop, Lifetime.Token));

                try
                {
                    // Holds back the rest of the chain until the watcher has handled its first
                    // group or stopped.
                    await FirstLoop.Task;

                    await Args.Next(Args);
                }
                finally
                {
                    // Cancel first, then await, so the watcher ends once the chain finishes or
                    // throws; its own exceptions are swallowed so they do not replace the chain's
                    // outcome.
                    await Lifetime.CancelAsync();

                    try
                    {
                        await Watch;
                    }
                    catch (Exception Ex)
                    {
                        Ex.Ignore();
                    }
                }

                return;
            }
        }

        await Args.Next(Args);
    }

    static (RadTabItem Tab, RestoreProgressView View) CreateView(MigrationEngineHostBase Host, UniversalWizard2EventArgs Args)
    {
        Host.Ignore();

        var View = new RestoreProgressView();
        View.Model.Start();

        var Item = new RadTabItem()
        {
            Header = "Restore Progress",
            IsSelected = true,
        };

        var Scroller = new ScrollViewer()
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            VerticalScrollBarVisibility = ScrollBarVisibility.Visible,
            Content = View,
        };

        Item.Content = Scroller;

        return (Item, View);
    }

    static async Task WatchAsync(ProjectDatabaseConnection Project, Dispatcher Dispatcher, MigrationEngineHostBase Host, UniversalWizard2EventArgs Args, TaskCompletionSource FirstLoop, CancellationToken Token)
    {
        var Options = new MigrationEngineOptions()
        {
            Project_Database = Project,
        };

        // Cancelling Token ends this stream, which the when-filtered catch below treats as a
        // normal stop.
        var Groups = Options.InvokeAsync(Token);

        RadTabItem Tab = null;
        RestoreProgressView View = null;

        var AlreadyFinished = false;
        var HasAverage = false;

        try
        {
            await foreach (var Group in Groups)
            {
                try
                {
                    if (Group is UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents.MetricResult V1)
                    {
                        await Dispatcher.InvokeAsync(() =>
                        {
                            // Tab and View are built inside the dispatcher callback on the first
                            // metric, because WPF controls must be created on the UI thread.
                            if (Tab is null | View is null)
                            {
                                (Tab, View) = CreateView(Host, Args);
                            }

                            View.Apply(V1);

                            // The tab is added only once, the first time the counts report an
                            // average.
                            if (View.Model.Counts.HasAverage & !HasAverage)
                            {
                                HasAverage = true;

                                Args.Sender.Page_Execute_Extensions.Add(Tab);
                            }
                        }, DispatcherPriority.Background).Task;
                    }
                }
                finally
                {
                    // Releases ExecuteAsync after the first group of any type, even if applying it
                    // threw.
                    if (!AlreadyFinished)
                    {
                        AlreadyFinished = true;
                        FirstLoop.TrySetResult();
                    }
                }
            }
        }
        catch (OperationCanceledException) when (Token.IsCancellationRequested)
        {
        }
        finally
        {
            // Also releases ExecuteAsync when the stream ends or fails before yielding anything;
            // TrySetResult makes the repeat call harmless.
            FirstLoop.TrySetResult();
        }

        try
        {
            // View stays null when no metric ever arrived, so there is nothing to stop; dispatcher
            // failures here are ignored.
            if (View is not null)
            {
                await Host.Dispatcher.InvokeAsync(() =>
                {
                    View.Stop();
                }, DispatcherPriority.Background).Task;
            }
        }
        catch (Exception _)
        {
        }
    }
}
