/*
 * Copies one source folder into a destination matter. The constructor takes the cleanup and
 * post-migration settings from the model's option tabs. InvokeInternalAsync later joins those
 * settings with the API client, connection settings and license, which the caller sets through
 * init properties, into one MigrationEngineOptions. It then runs the engine and consumes every
 * result it yields, honouring the action's cancellation token.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Windows;
using UniversalMigrator.Common.Extensions;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Common.Projects;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Aws;
using UniversalMigrator.Connectivity.MicrosoftAzure;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Data.Components;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Diagnostics;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo.Connectivity;
using UniversalMigrator.Inject.IxroNo.Data.Models;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf.LoadProject;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.FileExtensions;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Report;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.PostMigration;
using UniversalMigrator.Inject.NetDocuments.Wpf.LoadProject;
using UniversalMigrator.IO.Aws.S3;
using UniversalMigrator.IO.NetDocuments;
using UniversalMigrator.Licensing;
using UniversalMigrator.Projects;
using UniversalMigrator.Streams;
using UniversalMigrator.Windows;
using UniversalMigrator.Wpf;

using GetConnectionWindowSettings = UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject.GetConnectionWindowSettings;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.LoadProject
{
    public record CopyFolderQueueAction : CopyFolderQueueActionBase
    {
        public ApiClient ApiClient { get; init; }
        public GetConnectionWindowSettings Settings { get; init; }
        public LicenseEngine License_Engine { get; init; }
        /// <summary>
        /// The constructor body runs after this initializer and always overwrites the value with
        /// the result of Freeze on the option tab's model.
        /// </summary>
        public UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions.MigrationWindowExtenderSettings CleanupSettings { get; init; } = new();
        public UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration.MigrationWindowExtenderSettings PostMigrationSettings { get; init; } = new();

        public CopyFolderQueueAction(
            string SourceFolder,
            MatterJsonView DestinationMatter,
            CopyFolderOptions Options,
            QueueActionContext Context) : base(SourceFolder, DestinationMatter, Options, Context)
        {
            // Because of the parentheses, Freeze applies to the whole ?. chain, so it receives
            // null when the model has no tab of this designer type. Only the first matching tab is
            // used.
            this.CleanupSettings = (Context.Model
                .Tab_Items()
                .OfType<UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions.MigrationWindowExtenderInterfaceDesigner>()
                .FirstOrDefault()
                ?.DataModel)
                .Freeze();

            this.PostMigrationSettings = (Context.Model
                .Tab_Items()
                .OfType<UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration.MigrationWindowExtenderInterfaceDesigner>()
                .FirstOrDefault()
                ?.DataModel)
                .Freeze();
        }

        protected override async Task InvokeInternalAsync()
        {
            var options = new MigrationEngineOptions()
            {
                License_Engine = License_Engine,
            };

            // WhereIsNotNull drops a null ApiClient, which leaves an empty array while Enabled
            // stays true.
            options.Authorization_ApiClients = new()
            {
                Enabled = true,
                Value = (new[]
                {
                    ApiClient
                })
                .WhereIsNotNull()
                .ToImmutableArray()
            };

            // A missing Settings or Cabinet falls back to an empty string, not null.
            options.Authorization_Repository = Settings?.Cabinet?.RepositoryId ?? "";
            options.Authorization_Cabinet = Settings?.Cabinet?.Id ?? "";
            // Assigns the method group, so the engine reads Migration_Threads whenever it invokes
            // the delegate. A thread count changed during the run can therefore take effect.
            options.Upload_Concurrency = getThreads;

            options.FileSystemOptions = new ImportTreeOptions
            {
                Destination_Folder = Options.Import_Root_Subfolder,
                Destination_MatterId = DestinationMatter.Id,

                Files_FileExtensions_Deduplicate = CleanupSettings.CleanUp_Extensions_Deduplicate,
                Files_FileExtensions_Discover = CleanupSettings.CleanUp_Extensions_Discover,

                Source_Path = this.SourceFolder,
                Files_Filter = Options.Documents.ToFileOptions(),
                Folders_Filter = Options.Folders.ToFolderOptions(),
            };

            // Stays null when no category profile attribute is selected.
            options.Category_ProfileAttributeId = Settings?.ProfileAttributes_Category_Selected?.Id;
            options.PostMigration_SetAttribute_Archived = PostMigrationSettings.PostMigration_SetAttribute_Archived;
            options.PostMigration_SetAttribute_Hidden = PostMigrationSettings.PostMigration_SetAttribute_Hidden;
            options.PostMigration_SetAttribute_ReadOnly = PostMigrationSettings.PostMigration_SetAttribute_ReadOnly;
            options.PostMigration_SetFileInfo_Rename = PostMigrationSettings.PostMigration_SetFileInfo_Rename;
            options.PostMigration_SetFileInfo_AlternateDataStreams = PostMigrationSettings.PostMigration_SetFileInfo_AlternateDataStreams;

            // ForEachAsync drains the engine's result sequence, so the action completes only after
            // the whole tree is processed or the token cancels it.
            await options.InvokeAsync(
                    Logger: Context.Logger,
                    Token: TokenSource.Token)
                .ForEachAsync()
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The cast throws InvalidCastException if Context.Model is not a MigrationDataModel.
        /// </summary>
        private int getThreads() => ((MigrationDataModel)Context.Model).Migration_Threads;
    }
}
