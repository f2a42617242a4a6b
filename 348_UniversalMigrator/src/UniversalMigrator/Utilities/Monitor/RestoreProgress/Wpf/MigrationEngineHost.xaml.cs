/*
 * Hosts a restore-progress run in a wizard page. The constructor stores the license engine in the
 * data model and combines the wizard's logger with one made by the optional provider. Project
 * verification uses the shared database check, and target verification always passes. A run resets
 * the progress view, turns the model into options, and streams the engine's items. Each metric
 * result goes to the view on the UI thread, and the view is stopped however the run ends.
 */
using Framework;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

using DispatcherPriority = System.Windows.Threading.DispatcherPriority;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

/// <summary>
/// Interaction logic for MigrationEngineHost.xaml
/// </summary>
public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{

    public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

    protected ILogger? Logger { get; }

    public MigrationEngineHost(LogProvider? LogProvider, LicenseEngine? LicenseEngine)
    {
        this.InitializeComponent();

        this.DataModel.License_Engine = LicenseEngine;

        ILogger? Logger1 = LogProvider?.CreateLogger(this.GetType());
        ILogger? Logger2 = this.Wizard.Logger;

        // The wizard's logger comes first and the provider's logger second, and either may be
        // null.
        this.Logger =
            new[] { Logger2, Logger1 }
            .Aggregate()
            .Build();
    }

    protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
    {
        return VerifyProjectDatabaseAsync(args, this.Logger!, this.DataModel);
    }

    protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
    {
        return Task.FromResult(true);
    }

    protected override async Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
    {
        try
        {
            // The reset runs on the dispatcher and is awaited, so the view is cleared before any
            // result is applied.
            await this.Dispatcher.InvokeAsync(this.RestoreProgress.Reset).Task;

            MigrationEngineOptions Options = this.DataModel.ToOptions();

            await foreach (object Item in Options.InvokeAsync(this.Logger!, args.Token))
            {
                // Items that are not metric results are skipped.
                if (Item is MetricResult Input)
                {
                    await this.Dispatcher.InvokeAsync(() => this.RestoreProgress.Apply(Input)).Task;
                }
            }

            return true;
        }
        finally
        {
            // This is in finally, so the view is stopped even when enumeration throws.
            await this.Dispatcher.InvokeAsync(this.RestoreProgress.Stop).Task;
        }
    }

}
