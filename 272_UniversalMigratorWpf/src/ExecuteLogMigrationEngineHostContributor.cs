/*
 * Adds a "Log" tab to the host's execute page and then passes the rest of the contributor chain a
 * logger that writes into that tab.
 */
using System.Threading.Tasks;
using System.Windows;
using Framework.Windows.Wpf;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Represents a <see cref="ExecuteLogMigrationEngineHostContributor" /> instance.
/// </summary>
public class ExecuteLogMigrationEngineHostContributor : MigrationEngineHostContributorBase
{
    public override long GetPriority()
    {
        return Priority_Log;
    }

    public override async Task ExecuteAsync(MigrationEngineHostContributorArgs Args)
    {
        // The view and tab are controls, so they are built on the host's dispatcher thread. The
        // resulting logger is awaited back off that thread.
        var Logger = await Args.Host.Dispatcher.InvokeAsync(() =>
        {
            var R = new ExecuteLogView();

            Args.Args.Sender.Page_Execute_Extensions.Add(new RadTabItem { Header = "Log", Content = R, IsSelected = true });

            return RichTextBoxLogger.Create(new[] { R.PART_Log });
        }).Task.ConfigureAwait(false);

        // Copies the args with Logger replaced so later contributors receive it.
        await Args.Next(Args with { Logger = Logger }).ConfigureAwait(false);
    }
}
