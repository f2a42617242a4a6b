/*
 * Hosts a migration wizard page that extracts data into CSV files, and lets the user choose those
 * CSV files and their columns. The constructor stores the license engine on the data model and
 * builds one combined logger. The wizard's verify-project, verify-target and execute steps are
 * passed to base-class helpers. Each target-path picker has its own handler, which builds options
 * that turn on one source and ask for that source's column headers. The shared handler then runs
 * the engine on a worker thread and loads the returned headers into the matching CSV model, or
 * clears that model's columns.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Framework;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.FileDialogs;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
using PostSharp.Patterns.Model;
using PostSharp.Patterns.Contracts;

namespace UniversalMigrator.Extract.Worldox.Wpf;

public partial class MigrationEngineHost
    : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
    /// <summary>
    /// Helper for XAML file setting of the data model.
    /// </summary>
    public new MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

    /// <summary>
    /// The summary above says the data model is set in the XAML file, so InitializeComponent has to
    /// run before DataModel is read. Otherwise the model would not be in place yet when the license
    /// engine is assigned.
    /// </summary>
    public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
    {
        InitializeComponent();

        // The license engine is kept on the model, so Target_Path_FilePathChanged_Async can copy
        // it into each column-header request it builds.
        DataModel.License_Engine = LicenseEngine;

        // A null LogProvider gives a null logger here instead of throwing, and that null goes into
        // the array below.
        ILogger xLogger1 = LogProvider?.CreateLogger(GetType());

        // Logger is get-only, so this is the only place it is set. It merges the wizard's logger
        // with this class's own logger, and every wizard step below uses the merged result.
        Logger = new ILogger[]
                 {
                     Wizard.Logger, xLogger1
                 }.Aggregate().Build();
    }

    /// <summary>
    /// The project-verification step passes its work to the base helper CreateProjectDatabaseAsync
    /// with the shared logger and model. The Boolean it returns goes back as this step's result.
    /// </summary>
    protected override Task<Boolean> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
    {
        return CreateProjectDatabaseAsync(args,
                                          Logger,
                                          DataModel);
    }

    /// <summary>
    /// Target verification makes no check of its own here. It passes straight to the base helper
    /// AlwaysTrueAsync with the same logger and model.
    /// </summary>
    protected override Task<Boolean> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
    {
        return AlwaysTrueAsync(args,
                               Logger,
                               DataModel);
    }

    /// <summary>
    /// ToOptions is called when the step runs, not earlier, so the options reflect whatever the
    /// user has set in the model by the time Execute starts.
    /// </summary>
    protected override Task<Boolean> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
    {
        return base.ExecuteHandlerAsync(args,
                                        Logger,
                                        DataModel.ToOptions());
    }
 
    //==========================================================]
    //==========================================================]
    //================================================] ~ Events]

    protected ILogger Logger { get; }

    /// <summary>
    /// Picks the folder the CSV file dialog opens in, using the picker's current path first and
    /// DataModel.Last_Csv_Path second.
    /// </summary>
    void CsvPathPicker_DialogOpening(Object sender, DialogOpeningEventArgs e)
    {
        // Blank entries are dropped before Coalesce, so a blank picker path falls back to
        // Last_Csv_Path. If both are blank, nothing is left to choose from.
        var xFilePath = new[]
                        {
                            (sender as RadFilePathPicker)?.FilePath,
                            DataModel.Last_Csv_Path
                        }
                       .WhereIsNotBlank()
                       .ToList()
                       .Coalesce();

        if (xFilePath.IsNotBlank())
            if (File.Exists(xFilePath))
                xFilePath = Path.GetDirectoryName(xFilePath);

        // If both candidates were blank, this assigns whatever Coalesce returned for an empty
        // list.
        e.Dialog.InitialDirectory = xFilePath;
    }

    //========================================================
    // User Target Path
    //========================================================
    async void User_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // This model decides where the shared handler loads or clears the user columns.
        var xModel = DataModel.UserCsv;

        // Only the user source is turned on, using the model's Target_Path, and only the user
        // column headers are requested. The engine therefore reads just the header of this one
        // file.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_User_Source = new Include_User_Source
                                                 {
                                                     Enabled = true,
                                                     Value = xModel.Target_Path
                                                 },
                           Return_User_ColumnHeaders = new Return_User_ColumnHeaders
                                                       {
                                                           Include = true
                                                       }
                       };

        // The handler is async void, so whatever raised the event does not wait for the engine to
        // finish. Work done after the await happens once the header read comes back.
        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // Contact Target Path
    //========================================================
    async void Contact_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // The contact handler follows the same pattern as the user handler, but uses the contact
        // CSV model.
        var xModel = DataModel.ContactCsv;

        // The source flag and the header request both have to name the contact source, or the
        // returned headers would not match this model.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_Contact_Source = new Include_Contact_Source
                                                    {
                                                        Enabled = true,
                                                        Value = xModel.Target_Path
                                                    },
                           Return_Contact_ColumnHeaders = new Return_Contact_ColumnHeaders
                                                          {
                                                              Include = true
                                                          }
                       };

        // The shared handler loads the contact headers into DataModel.ContactCsv.
        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // Matter Target Path
    //========================================================
    async void Matter_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // The matter handler uses the matter CSV model in the same way.
        var xModel = DataModel.MatterCsv;

        // This turns on the matter source only, with the matter column-header request to go with
        // it.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_Matter_Source = new Include_Matter_Source
                                                   {
                                                       Enabled = true,
                                                       Value = xModel.Target_Path
                                                   },
                           Return_Matter_ColumnHeaders = new Return_Matter_ColumnHeaders
                                                         {
                                                             Include = true
                                                         }
                       };

        // The matter columns are reloaded or cleared once the header read finishes.
        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // DocumentCategory1 Target Path
    //========================================================
    async void DocumentCategory1_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // This handler covers the first document category, using DocumentCategory1Csv.
        var xModel = DataModel.DocumentCategory1Csv;

        // Source and header request both use category 1. Mixing in category 2 here would load the
        // wrong headers into this model.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_DocumentCategory1_Source = new Include_DocumentCategory1_Source
                                                              {
                                                                  Enabled = true,
                                                                  Value = xModel.Target_Path
                                                              },
                           Return_DocumentCategory1_ColumnHeaders = new Return_DocumentCategory1_ColumnHeaders
                                                                    {
                                                                        Include = true
                                                                    }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // DocumentCategory2 Target Path
    //========================================================
    async void DocumentCategory2_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // This handler covers the second document category, using DocumentCategory2Csv.
        var xModel = DataModel.DocumentCategory2Csv;

        // This turns on the category 2 source, with the category 2 header request.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_DocumentCategory2_Source = new Include_DocumentCategory2_Source
                                                              {
                                                                  Enabled = true,
                                                                  Value = xModel.Target_Path
                                                              },
                           Return_DocumentCategory2_ColumnHeaders = new Return_DocumentCategory2_ColumnHeaders
                                                                    {
                                                                        Include = true
                                                                    }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // DocumentFiles Target Path
    //========================================================
    async void DocumentFiles_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // The document-files picker feeds DocumentFileCsv. Here the option names use the singular
        // DocumentFile.
        var xModel = DataModel.DocumentFileCsv;

        // Only the document-file source is read for its header row.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_DocumentFile_Source = new Include_DocumentFile_Source
                                                         {
                                                             Enabled = true,
                                                             Value = xModel.Target_Path
                                                         },
                           Return_DocumentFile_ColumnHeaders = new Return_DocumentFile_ColumnHeaders
                                                               {
                                                                   Include = true
                                                               }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist1 Target Path
    //========================================================
    async void CustomPicklist1_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // The seven picklist handlers each pair CustomPicklistCsvN with the CustomDefinitionN
        // options that carry the same number N. This one uses N = 1.
        var xModel = DataModel.CustomPicklistCsv1;

        // Both the source and the header request have to use the same N as the model. Here that is
        // 1.
        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition1_PicklistSource = new Include_CustomDefinition1_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist1_ColumnHeaders = new Return_CustomDefinitionPicklist1_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist2 Target Path
    //========================================================
    async void CustomPicklist2_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // Picklist 2 uses CustomPicklistCsv2 together with the CustomDefinition2 options.
        var xModel = DataModel.CustomPicklistCsv2;

        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition2_PicklistSource = new Include_CustomDefinition2_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist2_ColumnHeaders = new Return_CustomDefinitionPicklist2_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist3 Target Path
    //========================================================
    async void CustomPicklist3_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // Picklist 3 uses CustomPicklistCsv3 together with the CustomDefinition3 options.
        var xModel = DataModel.CustomPicklistCsv3;

        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition3_PicklistSource = new Include_CustomDefinition3_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist3_ColumnHeaders = new Return_CustomDefinitionPicklist3_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist4 Target Path
    //========================================================
    async void CustomPicklist4_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // Picklist 4 uses CustomPicklistCsv4 together with the CustomDefinition4 options.
        var xModel = DataModel.CustomPicklistCsv4;

        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition4_PicklistSource = new Include_CustomDefinition4_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist4_ColumnHeaders = new Return_CustomDefinitionPicklist4_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist5 Target Path
    //========================================================
    async void CustomPicklist5_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // Picklist 5 uses CustomPicklistCsv5 together with the CustomDefinition5 options.
        var xModel = DataModel.CustomPicklistCsv5;

        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition5_PicklistSource = new Include_CustomDefinition5_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist5_ColumnHeaders = new Return_CustomDefinitionPicklist5_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist6 Target Path
    //========================================================
    async void CustomPicklist6_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // Picklist 6 uses CustomPicklistCsv6 together with the CustomDefinition6 options.
        var xModel = DataModel.CustomPicklistCsv6;

        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition6_PicklistSource = new Include_CustomDefinition6_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist6_ColumnHeaders = new Return_CustomDefinitionPicklist6_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // CustomPicklist7 Target Path
    //========================================================
    async void CustomPicklist7_Target_Path_FilePathChanged(Object sender, FilePathChangedEventArgs e)
    {
        // Picklist 7 uses CustomPicklistCsv7 together with the CustomDefinition7 options.
        var xModel = DataModel.CustomPicklistCsv7;

        var xOptions = new MigrationEngineOptions
                       {
                           Include_CustomDefinition7_PicklistSource = new Include_CustomDefinition7_PicklistSource
                                                                      {
                                                                          Enabled = true,
                                                                          Value = xModel.Target_Path
                                                                      },
                           Return_CustomDefinitionPicklist7_ColumnHeaders = new Return_CustomDefinitionPicklist7_ColumnHeaders
                                                                            {
                                                                                Include = true
                                                                            }
                       };

        // The picklist 7 result is loaded into CustomPicklistCsv7 once the engine returns.
        await Target_Path_FilePathChanged(sender, e, xModel, xOptions)
                .ContinueOnThisThread();
    }

    //========================================================
    // Common Target Path code
    //========================================================
    async Task Target_Path_FilePathChanged(Object                   sender,
                                           FilePathChangedEventArgs e,
                                           CsvDataModel             Model,
                                           MigrationEngineOptions   Options)
    {
        // Handled is set before the first await. The event raiser gets control back at that await,
        // so setting the flag any later would come too late for the raiser to see it.
        e.Handled = true;

        // The path is copied into a local so that the worker-thread lambda only holds a string and
        // does not touch the event args.
        var FilePath = e.FilePath;

        // Task.Run keeps the engine call off the calling thread. The as cast leaves xResult null
        // if nothing usable came back.
        var xResult = await Task.Run(() => Target_Path_FilePathChanged_Async(FilePath,
                                                                             Options))
                                .ContinueOnThisThread()
                    as ColumnHeaderAgentResults;

        // When headers come back, the columns are loaded first and then predicted, since
        // prediction works on the loaded columns. When no header comes back, the columns are
        // cleared so that columns from an earlier file do not stay behind.
        if (xResult?.Header is not null)
        {
            Model.Columns_Load(xResult.Header.IndexToHeaders);
            Model.Columns_Predict();
        }
        else
            Model.Columns_Clear();
    }

    /// <summary>
    /// Returns null without calling the engine when FileName is blank. For example, if the user
    /// empties the picker, FileName is "", the result is null, and the caller clears that model's
    /// columns.
    /// </summary>
    async Task<ColumnHeaderAgentResults?> Target_Path_FilePathChanged_Async(String                 FileName,
                                                                             MigrationEngineOptions OriginalOptions)
    {
        // This null stays as the result when FileName is blank or when the engine returns no
        // header result.
        var xResult = default(ColumnHeaderAgentResults?);

        if (FileName.IsNotBlank())
        {
            // The with expression makes a copy of the options that carries the current license
            // engine. OriginalOptions itself is left unchanged.
            var xOptions = OriginalOptions with
                           {
                               License_Engine = DataModel.License_Engine
                           };

            // InvokeAsync runs the engine with these options and returns a sequence of results,
            // which may contain more than one kind of result.
            var xExecuted = await InvokeAsync(xOptions).DefaultAwait();

            // Only the first ColumnHeaderAgentResults is used and any others are ignored. If there
            // is none, FirstOrDefault gives null.
            xResult = xExecuted.OfType<ColumnHeaderAgentResults>().FirstOrDefault();
        }

        // The caller treats both null and a result whose Header is null as "no headers" and clears
        // the columns.
        return xResult;
    }
}
