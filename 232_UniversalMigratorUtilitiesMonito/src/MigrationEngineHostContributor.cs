/*
 * Hooks the migration engine host pipeline to show backup progress. It acts only for extractor
 * runs that are not MigrationEngineOptions and have a project database. For those, a background
 * watcher runs a separate MigrationEngineOptions stream and charts each metric result's counts in
 * a Backup Progress tab. ExecuteAsync starts the watcher, waits until the first streamed item is
 * handled or the stream ends, runs the rest of the pipeline, then cancels and awaits the watcher.
 * WatchAsync creates the tab on the UI dispatcher at the first metric and stops the view once the
 * stream finishes without throwing.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using UniversalMigrator.Engine;
using UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

internal class MigrationEngineHostContributor : MigrationEngineHostContributorBase
{
    public override Int64 GetPriority() => 3000;

    public override async Task ExecuteAsync(MigrationEngineHostContributorArgs Args)
    {
        // All other options, including MigrationEngineOptions themselves, go straight to the next
        // contributor.
        if (Args.Options is ExtractorEngineOptionsBase && Args.Options is not MigrationEngineOptions)
        {
            var Project = Args.Options.Project_Database;
            if (Project is not null)
            {
                // The linked source lets the finally cancel only the watcher. It also stops the
                // watcher when the wizard's own token is cancelled.
                using var Lifetime = SafeCancellationTokenSources.CreateLinkedTokenSource([Args.Args.Token]);
                // With asynchronous continuations, TrySetResult in the watcher does not run the
                // rest of ExecuteAsync inline on the watcher's thread.
                var FirstLoop = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                var Watch = Task.Run(() => WatchAsync(Project, Args.Host.Dispatcher, Args.Host, Args.Args, FirstLoop, Lifetime.Token));
                try
                {
                    // The next stage starts only after the first streamed item is handled, or once
                    // the stream ends or fails, because the watcher's outer finally always sets
                    // this result.
                    await FirstLoop.Task.DefaultAwait(ConfigureAwaitOptions.None);
                    await Args.Next(Args).DefaultAwait(ConfigureAwaitOptions.None);
                }
                finally
                {
                    // Cancellation must come before awaiting the watcher. Otherwise the await
                    // would wait for the stream to end by itself.
                    await Lifetime.CancelAsync().DefaultAwait(ConfigureAwaitOptions.None);
                    try
                    {
                        await Watch.DefaultAwait(ConfigureAwaitOptions.None);
                    }
                    catch (Exception Exception)
                    {
                        // Watcher failures, cancellation included, are dropped so they never
                        // replace the outcome of Next.
                        Exception.Ignore();
                    }
                }
            }
            else
            {
                await Args.Next(Args).DefaultAwait(ConfigureAwaitOptions.None);
            }
        }
        else
        {
            await Args.Next(Args).DefaultAwait(ConfigureAwaitOptions.None);
        }
    }

    // Called on the UI thread from WatchAsync.
    private static (RadTabItem Tab, BackupProgressView View) CreateView(MigrationEngineHostBase Host, UniversalWizard2EventArgs Args)
    {
        Host.Ignore();

        var View = new BackupProgressView();
        View.Model.Start();

        var Tab = new RadTabItem
        {
            Header = "Backup Progress",
            IsSelected = true,
            Content = new ScrollViewer
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                VerticalScrollBarVisibility = ScrollBarVisibility.Visible,
                Content = View
            }
        };

        return (Tab, View);
    }

    // Background task. Not enumerated on the UI dispatcher, so producer code cannot
    // block the UI. UI work is marshalled via Dispatcher.InvokeAsync.
    private static async Task WatchAsync(
        ProjectDatabaseConnection Project,
        Dispatcher Dispatcher,
        MigrationEngineHostBase Host,
        UniversalWizard2EventArgs Args,
        TaskCompletionSource FirstLoop,
        CancellationToken Token)
    {
        var Options = new MigrationEngineOptions { Project_Database = Project };
        // Tab and View are captured by the dispatcher callbacks. View is first assigned inside
        // one, so the tab is created at most once.
        RadTabItem? Tab = null;
        BackupProgressView? View = null;
        var Signaled = false;

        try
        {
            await foreach (var Item in Options.InvokeAsync(Token).DefaultAwait())
            {
                try
                {
                    if (Item is not MetricResult V1)
                    {
                        continue;
                    }

                    // The counts are reduced on the background thread, so the UI callback receives
                    // only a Type-to-count dictionary.
                    var Counts = V1.Metrics.ToDictionary(x => x.Key, x => x.Value.Count);

                    // Each dispatch is awaited before the next item is pulled, so the producer can
                    // run no further ahead than the UI. Background priority keeps these updates
                    // below input and rendering.
                    await Dispatcher.InvokeAsync(() =>
                    {
                        if (View is null)
                        {
                            (Tab, View) = CreateView(Host, Args);
                            Args.Sender.Page_Execute_Extensions.Add(Tab);
                        }

                        View.AddCounts(V1.Now, Counts);

                    }, DispatcherPriority.Background).Task.DefaultAwait(ConfigureAwaitOptions.None);
                }
                finally
                {
                    // Signaling in the finally releases ExecuteAsync after the first item. This
                    // holds even when that item is not a MetricResult or the UI update throws.
                    if (!Signaled)
                    {
                        Signaled = true;
                        FirstLoop.TrySetResult();
                    }
                }
            }
        }
        finally
        {
            // This covers an empty stream, cancellation before any item and enumeration errors.
            // TrySetResult does nothing if the result was already set.
            FirstLoop.TrySetResult();   // release awaiter in case we cancelled before first item
        }

        try
        {
            if (View is not null)
            {
                // Stop runs on the UI thread. Any failure here is discarded so it does not surface
                // from the watcher task.
                await Host.Dispatcher.InvokeAsync(() => View.Stop(), DispatcherPriority.Background).Task.DefaultAwait(ConfigureAwaitOptions.None);
            }
        }
        catch (Exception)
        {
        }
    }
}
