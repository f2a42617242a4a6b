/*
 * Hosts a wizard for a CSV extraction migration. It keeps a shared data model and a logger that
 * combines the wizard's logger with one for this type. For each kind of CSV file, a path change
 * builds engine options that ask for column headers. Those options are run through the migration
 * engine on a worker task, and the resulting headers are loaded into that CSV's model, or the
 * model's columns are cleared. The wizard's verify and execute steps are routed to the base
 * class's handlers with this logger and the model.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.PeltaVik.Wpf;

public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

    protected ILogger Logger { get; }

    public MigrationEngineHost ( LogProvider LogProvider, LicenseEngine LicenseEngine )
	{
		InitializeComponent ();
		// The license engine is stored on the model here so later header reads can copy it into
		// their options.
		DataModel.License_Engine = LicenseEngine;
		var loggerInternal = LogProvider?.CreateLogger(GetType());
        // The logger built here combines both sources. LogProvider may be null, in which case
        // loggerInternal is null too.
        Logger = ((DelegatingLoggerBuilder)new[] { Wizard.Logger, loggerInternal }.Aggregate()).Build();
	}

    protected override Task<Boolean> VerifyProjectHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args) { return CreateProjectDatabaseAsync(args, Logger, DataModel); }
    protected override Task<Boolean> VerifyTargetHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args) { return AlwaysTrueAsync(args, Logger, DataModel); }
    /// <summary>
    /// Execution receives options rebuilt from the data model at the moment the step runs.
    /// </summary>
    protected override Task<Boolean> ExecuteHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args) { return base.ExecuteHandlerAsync(args, Logger, DataModel.ToOptions()); }

	#region Event Handlers

	private void CsvPathPicker_DialogOpening(Object? sender, Telerik.Windows.Controls.FileDialogs.DialogOpeningEventArgs e)
	{
		// The candidates are listed in priority order: the picker's current path, then the last
		// CSV path. Blank entries are dropped before Coalesce picks one.
		var InitialPath = new List<String?>() { null, (sender as Telerik.Windows.Controls.RadFilePathPicker)?.FilePath, DataModel.Last_Csv_Path }
			.WhereIsNotBlank ().Coalesce ();

		if (InitialPath.IsNotBlank () && System.IO.File.Exists(InitialPath))
			InitialPath = System.IO.Path.GetDirectoryName(InitialPath);

        e.Dialog.InitialDirectory = InitialPath;
	}

	async void User_Target_Path_FilePathChanged(Object? sender, Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs e)
	{
		// The five path handlers differ only in which CSV model they update and which pair of
		// header and full-path options they set.
		var Model = DataModel.UserCsv;

		// Set the default values of the configuration options.
		MigrationEngineOptions options = new() {
			Return_UserCsv_ColumnHeaders = new() { Include = true },
			Include_UserCsv_FullPath = new() { Enabled = true, Value = Model.Target_Path },
		};

		// Because the handler is async void, the picker does not wait for the columns to load.
		await ShowCsvColumnsAsync(sender, e, Model, options).ContinueOnThisThread();
	}

	async void ClientMatter_Target_Path_FilePathChanged(Object? sender, Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs e)
	{
		var Model = DataModel.ClientMatterCsv;

		// Set the default values of the configuration options.
		MigrationEngineOptions options = new MigrationEngineOptions() {
			Return_ClientMatterCsv_ColumnHeaders = new() { Include = true },
			Include_ClientMatterCsv_FullPath = new() { Enabled = true, Value = Model.Target_Path },
		};

		await ShowCsvColumnsAsync(sender, e, Model, options).ContinueOnThisThread();
	}

	async void DocumentCategory_Target_Path_FilePathChanged(Object? sender, Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs e)
	{
		var Model = DataModel.DocumentCategoryCsv;

		// Set the default values of the configuration options.
		MigrationEngineOptions options = new MigrationEngineOptions() {
			Return_DocumentCategoryCsv_ColumnHeaders = new() { Include = true },
			Include_DocumentCategoryCsv_FullPath = new() { Enabled = true, Value = Model.Target_Path },
		};

		await ShowCsvColumnsAsync(sender, e, Model, options).ContinueOnThisThread();
	}

	async void DocumentFileVersion_Target_Path_FilePathChanged(Object? sender, Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs e)
	{
		var Model = DataModel.DocumentFileVersionCsv;

		// Set the default values of the configuration options.
		MigrationEngineOptions options = new MigrationEngineOptions() {
			Return_DocumentFileVersionCsv_ColumnHeaders = new() { Include = true },
			Include_DocumentFileVersionCsv_FullPath = new() { Enabled = true, Value = Model.Target_Path },
		};

		await ShowCsvColumnsAsync(sender, e, Model, options).ContinueOnThisThread();
	}

	async void DocumentFileAttribute_Target_Path_FilePathChanged(Object? sender, Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs e)
	{
		var Model = DataModel.DocumentFileAttributeCsv;

		// Set the default values of the configuration options.
		MigrationEngineOptions options = new MigrationEngineOptions() {
			Return_DocumentFileAttributeCsv_ColumnHeaders = new() { Include = true },
			Include_DocumentFileAttributeCsv_FullPath = new() { Enabled = true, Value = Model.Target_Path },
		};

		await ShowCsvColumnsAsync(sender, e, Model, options).ContinueOnThisThread();
	}

	async Task ShowCsvColumnsAsync(object? sender, Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs e, UniversalMigrator.Csv.Wpf.CsvDataModel Model, MigrationEngineOptions Options)
    {
        // Handled is set before the first await, so it takes effect while the event is still being
        // raised.
        e.Handled = true;

        String FilePath = e.FilePath;
        // The engine call runs through Task.Run so that reading the file does not block the UI.
        // The path is copied to a local first.
        UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgentResults? results = await Task.Run(() => FilePath_FilePathChangedAsync(FilePath, Options))
			.ContinueOnThisThread();
        var MyCsv = results?.Header;
        // The result is null when the path is blank or the engine returns no header result. In
        // that case the column list is emptied, so clearing the picker also clears the columns.
        if (MyCsv != null)
        {
			// Columns_Predict runs only after the new headers have been loaded.
			Model.Columns_Load(MyCsv.IndexToHeaders);
            Model.Columns_Predict();
        }
        else
        {
            Model.Columns_Clear();
        }
    }

    async Task<UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgentResults?> FilePath_FilePathChangedAsync ( String FileName, MigrationEngineOptions OriginalOptions )
	{
		UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgentResults? results = null;
        
        if (FileName.IsNotBlank())
		{
			// The with expression copies the options record and adds the license engine, leaving
			// the caller's options unchanged.
			var options = OriginalOptions with {
                License_Engine = DataModel.License_Engine,
            };
            var result = await MigrationEngineHostBase.InvokeAsync(options, null, default).DefaultAwait();
			// Only the first ColumnHeaderAgentResults is kept, and any other results are ignored.
			results = result.OfType <UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgentResults>().FirstOrDefault();
        }
		return results;
    }
	#endregion
}
