/*
 * Immutable settings record for a NetDocuments extraction, covering credentials, repository and
 * cabinet, matter selection, destination handling and path layout. Its properties are init-only,
 * so values come from object initializers or with expressions. InvokeAsync passes the record to a
 * new MigrationEngine and returns that engine's asynchronous stream.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using Framework;
using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Engine;
using UniversalMigrator.Common.IxroNo;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments
{

    public record MigrationEngineOptions : ExtractorEngineOptionsBase
    {
        /// <summary>
        /// Holds null until an initializer sets it; the ! only silences nullable warnings.
        /// </summary>
        public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; } = default!;

        public string Authorization_Repository { get; init; } = a.z.id();

        public string Authorization_Cabinet { get; init; } = a.z.id();

        /// <summary>
        /// Stored as a delegate with no default, so it is null unless set, and its number is
        /// computed only when the delegate is invoked.
        /// </summary>
        public Func<int> Download_Concurrency { get; init; }

        public bool Migration_Continuous { get; init; }

        /// <summary>
        /// Defaults to five minutes.
        /// </summary>
        public TimeSpan Migration_Continuous_Delay { get; init; } = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Starts as an empty array because a default ImmutableArray is uninitialized and most of
        /// its members throw.
        /// </summary>
        public ImmutableArray<MatterId> Original_MatterIds { get; init; } = ImmutableArray<MatterId>.Empty;

        public bool Original_MatterIds_Include_All { get; init; }

        public string Destination_Path { get; init; } = a.z.id();

        public bool Destination_Path_LinkCreatedAndModified { get; init; }

        public bool Destination_Path_PreviouslyProcessed_Skip { get; init; }

        public TimeSpan Destination_Path_PreviouslyProcessed_Skip_Delta { get; init; } = TimeSpans.OneSecond;

        public bool Resync_Initial_Requested { get; init; }

        /// <summary>
        /// Each new record gets its own instance, but a with copy shares this reference with its
        /// source.
        /// </summary>
        public DocumentFileOptions FileOptions { get; init; } = new DocumentFileOptions();

        public DocumentFolderOptions FolderOptions { get; init; } = new DocumentFolderOptions();

        public string Path_DocumentCategory_Default_Value { get; init; } = a.z.id();

        public PathOrganizationMode Path_OrganizationMode { get; init; } = PathOrganizationMode.CabinetDateMatter;

        public bool Path_Matter_Id_Include { get; init; }

        public bool Path_Document_Id_Include { get; init; }

        public bool Path_Document_Metadata_Include { get; init; }

        public MigrationEngineOptions()
        {
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
    };
}
