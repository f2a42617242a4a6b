/*
 * Public, init-only options record that configures the extraction and starts it. InvokeAsync
 * builds a MigrationEngine and passes it this record along with the logger and token, so the
 * engine's phases, and through them the agents, read these settings. ApiClient and
 * Download_Concurrency hold runtime objects marked JsonIgnore, so System.Text.Json leaves them out
 * and they must be set in code. The other values fall back to the field defaults below when not
 * set. Because this is a record, a with expression can derive a variant without changing the
 * original.
 */
using Framework;
using CYNOVIA.Clio.Caching;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Engine;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.IxroNo.Clio
{
    public record MigrationEngineOptions : ExtractorEngineOptionsBase
    {
        [JsonIgnore]
        public CachedApiClient? ApiClient 
        { 
            get => apiClient;
            init => apiClient = value; 
        }
        private readonly CachedApiClient? apiClient;

        /// <summary>
        /// A delegate rather than a number, so each call produces the concurrency value instead of
        /// fixing it when the options are built.
        /// </summary>
        [JsonIgnore]
        public Func<Int32>? Download_Concurrency
        {
            get => downloadConcurrency;
            init => downloadConcurrency = value;
        }
        private readonly Func<Int32>? downloadConcurrency;

        public Boolean Migration_Continuous
        {
            get => migrationContinuous;
            init => migrationContinuous = value;
        }
        private readonly Boolean migrationContinuous = false;

        public TimeSpan Migration_Continuous_Delay
        {
            get => migrationContinuousDelay;
            init => migrationContinuousDelay = value;
        }
        private readonly TimeSpan migrationContinuousDelay = TimeSpan.FromMinutes(5);

        public ImmutableArray<String> Original_MatterIds
        {
            get => originalMatterIds;
            init => originalMatterIds = value;
        }
        /// <summary>
        /// Empty rather than a default ImmutableArray, so reading it does not throw when no IDs are
        /// configured.
        /// </summary>
        private readonly ImmutableArray<String> originalMatterIds = ImmutableArray<String>.Empty;

        public Boolean Original_MatterIds_Include_All
        {
            get => originalMatterIdsIncludeAll;
            init => originalMatterIdsIncludeAll = value;
        }
        private readonly Boolean originalMatterIdsIncludeAll = false;

        public String Destination_Path
        {
            get => destinationPath;
            init => destinationPath = value;
        }
        /// <summary>
        /// The default "./" is a relative path, so .NET file APIs resolve it against the process's
        /// current working directory.
        /// </summary>
        private readonly String destinationPath = "./";

        public Boolean Destination_Path_LinkCreatedAndModified
        {
            get => destinationPathLinkCreatedAndModified;
            init => destinationPathLinkCreatedAndModified = value;
        }
        private readonly Boolean destinationPathLinkCreatedAndModified = false;

        public Boolean Destination_Path_PreviouslyProcessed_Skip
        {
            get => destinationPathPreviouslyProcessedSkip;
            init => destinationPathPreviouslyProcessedSkip = value;
        }
        private readonly Boolean destinationPathPreviouslyProcessedSkip = false;

        public TimeSpan Destination_Path_PreviouslyProcessed_Skip_Delta
        {
            get => destinationPathPreviouslyProcessedSkipDelta;
            init => destinationPathPreviouslyProcessedSkipDelta = value;
        }
        private readonly TimeSpan destinationPathPreviouslyProcessedSkipDelta = TimeSpans.OneSecond;

        public Boolean Destination_Path_Files_HumanNames
        {
            get => destinationPathFilesHumanNames;
            init => destinationPathFilesHumanNames = value;
        }
        private readonly Boolean destinationPathFilesHumanNames = false;

        public Boolean Destination_Path_Folders_HumanNames
        {
            get => destinationPathFoldersHumanNames;
            init => destinationPathFoldersHumanNames = value;
        }
        private readonly Boolean destinationPathFoldersHumanNames = false;

        public Boolean Resync_Initial_Requested
        {
            get => resyncInitialRequested;
            init => resyncInitialRequested = value;
        }
        private readonly Boolean resyncInitialRequested = false;

        public DocumentFileOptions FileOptions
        {
            get => fileOptions;
            init => fileOptions = value;
        }
        /// <summary>
        /// Nested option objects start as new instances, so FileOptions and FolderOptions are not
        /// null unless init assigns null.
        /// </summary>
        private readonly DocumentFileOptions fileOptions = new DocumentFileOptions();

        public DocumentFolderOptions FolderOptions
        {
            get => folderOptions;
            init => folderOptions = value;
        }
        private readonly DocumentFolderOptions folderOptions = new DocumentFolderOptions();

        public override IAsyncEnumerable<Object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
        {
            // A new engine is created on each call, so repeated invocations do not share an engine
            // instance.
            var engine = new MigrationEngine();

            return engine.InvokeAsync(this, Logger, Token);
        }
    }
}
