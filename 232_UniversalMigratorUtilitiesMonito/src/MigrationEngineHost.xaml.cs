/*
 * Runs the backup progress migration engine inside a WPF wizard host and feeds its metrics to the
 * BackupProgress control. The constructor puts the license engine on the data model and builds one
 * logger by aggregating the wizard's logger with a per-request logger. Project verification checks
 * the project database, and target verification has no checks. Execution resets the control,
 * streams the engine's results, and pushes each metric snapshot to the control through the
 * Dispatcher. It stops the control afterwards even when the run fails or is cancelled.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Framework;
using Framework.Windows.Wpf;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Storage;
using UniversalMigrator.Wpf;
using UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

/// <summary>
/// Defines the <see cref="MigrationEngineHost" />
/// </summary>
public partial class MigrationEngineHost : UniversalMigrator.Wpf.MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
    /// <summary>
    /// Gets the DataModel
    /// </summary>
    /// <remarks>
    /// Defines the <see cref="MigrationEngineModel" />
    /// </remarks>
    public new MigrationEngineModel DataModel
    {
        get
        {
            // Hides the base DataModel with a typed view resolved through IDataModelExtensions as
            // MigrationEngineModel.
            return IDataModelExtensions.DataModel<MigrationEngineModel>(this);
        }
    }

    /// <summary>
    /// Gets the Logger
    /// </summary>
    protected Framework.ILogger Logger { get; }

    public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
    {
        InitializeComponent();
        // ToOptions later copies this license engine into the engine options.
        this.DataModel.License_Engine = LicenseEngine;
        // If LogProvider is null, Context is null, and that null entry still goes into the array
        // that gets aggregated.
        var Context = LogProvider?.CreateLogger(GetType(), null, Framework.LogFactoryIsolation.ByRequest);
        this.Logger = new Framework.ILogger[] { Wizard.Logger, Context }.Aggregate().Build();
    }

    protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
    {
        return VerifyProjectDatabaseAsync(args, this.Logger, this.DataModel);
    }

    protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
    {
        // The target step has no checks and always succeeds.
        return Task.FromResult(true);
    }

    protected override async Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
    {
        try
        {
            // Every BackupProgress call is marshalled through the Dispatcher so that it runs on
            // the control's UI thread.
            await this.Dispatcher.InvokeTaskAsync(() =>
            {
                this.BackupProgress!.Reset();
                return Task.CompletedTask;
            }).DefaultAwait(ConfigureAwaitOptions.None);
            // Start execute
            {
                // The enumerator is driven by hand, like an await foreach, and args.Token can
                // cancel the engine run.
                ConfiguredCancelableAsyncEnumerable<object>.Enumerator enumerator_ = ((MigrationEngineOptionsBase)this.DataModel.ToOptions()).InvokeAsync(this.Logger, args.Token).DefaultAwait<object>().GetAsyncEnumerator();
                try
                {
                    for (;;)
                    {
                        if (!await enumerator_.MoveNextAsync())
                            break;
                        // Results that are not MetricResult are skipped.
                        if (enumerator_.Current is MetricResult Result)
                        {
                            // Keeps only each metric's Count, so metrics { files: Count 12 }
                            // become { files: 12 } before being sent to the UI.
                            var Counts = Result.Metrics.ToDictionary(x => x.Key, x => x.Value.Count);
                                await this.Dispatcher.InvokeTaskAsync(() =>
                                {
                                    this.BackupProgress!.AddCounts(Result.Now, Counts);
                                    return Task.CompletedTask;
                                }).DefaultAwait(ConfigureAwaitOptions.None);
                        }
                    }
                }
                finally
                {
                    // Disposal sits in finally, so the engine's enumeration is cleaned up on
                    // normal end, on an exception and on cancellation.
                    await enumerator_.DisposeAsync();
                }
            }
        }
        finally
        {
            // Stop runs even when the reset, the engine or an update throws.
            await this.Dispatcher.InvokeTaskAsync(() =>
            {
                this.BackupProgress!.Stop();
                return Task.CompletedTask;
            }).DefaultAwait(ConfigureAwaitOptions.None);
        }
        // True is returned only when the engine stream finished without an exception.
        return true;
    }
}
