/*
 * Load-project panel. Clicking load hands the panel, its main window model and the extender
 * arguments to a shared helper, along with CreateHandler as the callback. That callback receives
 * the chosen connection settings and the matter list, publishes the matters to the window and
 * installs a MigrationHandler bound to the same API client.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf.LoadProject;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.LoadProject
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class MigrationWindowExtenderInterfaceDesigner : IDataModelGet<MainWindowModel>
    {
        public MigrationWindowExtenderArgs Args { get; }

        public MigrationWindowExtenderInterfaceDesigner(MigrationWindowExtenderArgs Args) : base()
        {
            this.InitializeComponent();

            // Resolved after InitializeComponent, through the IDataModelExtensions helper.
            this.DataModel = IDataModelExtensions.DataModel<MainWindowModel>(this);

            this.Args = Args;
        }

        /// <summary>
        /// Get-only, so the constructor sets it once and it never changes afterward.
        /// </summary>
        public MainWindowModel DataModel { get; }

        /// <summary>
        /// Calls SetMatters before SetMigrationHandler. The handler copies Settings.ApiClient at
        /// this moment, so a client later replaced on Settings does not reach this handler.
        /// </summary>
        private static void CreateHandler(
            MigrationWindowExtenderArgs Args,
            GetConnectionWindowSettings Settings,
            List<MatterJsonView> Items)
        {
            var value = new MigrationHandler()
            {
                Settings = Settings,
                ApiClient = Settings.ApiClient
            };

            Args.SetMatters(Items);
            Args.SetMigrationHandler(value);
        }

        /// <summary>
        /// An async void event handler. With ConfigureAwait(true), anything after the await resumes
        /// on the captured UI context.
        /// </summary>
        private async void Project_Load_Click(object sender, RoutedEventArgs e)
        {
            await LoadProjectHelpers
                .Project_Load_Click(
                    sender: sender,
                    e: e,
                    Control: this,
                    DataModel: DataModel,
                    Args: Args,
                    Action: CreateHandler)
                .ConfigureAwait(continueOnCapturedContext: true);
        }
    }
}
