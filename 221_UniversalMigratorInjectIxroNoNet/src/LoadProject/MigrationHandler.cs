/*
 * Turns each enqueue request into a folder-copy queue action. Every action receives this handler's
 * API client and connection settings, plus the license engine from the context's model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Common.Extensions;
using UniversalMigrator.Common.IxroNo.NetDocuments.Win;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Aws;
using UniversalMigrator.Connectivity.MicrosoftAzure;
using UniversalMigrator.Connectivity.MicrosoftAzure.DataLakeStorageGen2;
using UniversalMigrator.Connectivity.MicrosoftAzure.FileStorage;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Data.Components;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Diagnostics;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo.Connectivity;
using UniversalMigrator.Inject.IxroNo.Data.Models;
using UniversalMigrator.Inject.IxroNo.IO.NetDocuments;
using UniversalMigrator.Inject.IxroNo.MicrosoftAzure.DataLakeGen2.Connectivity;
using UniversalMigrator.Inject.IxroNo.MicrosoftAzure.FileStorage.File.Connectivity;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Extensions;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.PostMigration;
using UniversalMigrator.IO.Aws.S3;
using UniversalMigrator.IO.MicrosoftAzure.DataLakeStorageGen2;
using UniversalMigrator.IO.MicrosoftAzure.FileStorage;
using UniversalMigrator.IO.NetDocuments;
using UniversalMigrator.Licensing;
using UniversalMigrator.Transactions;
using UniversalMigrator.Wpf;
using ApiClientGetter = System.Func<UniversalMigrator.Connectivity.NetDocuments.ApiClient>;
using GetConnectionWindowSettings = UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject.GetConnectionWindowSettings;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.LoadProject
{
    public class MigrationHandler : MigrationHandlerBase
    {
        /// <summary>
        /// The same client instance goes to every action this handler creates.
        /// </summary>
        public ApiClient ApiClient { get; init; }
        public GetConnectionWindowSettings Settings { get; init; }

        /// <summary>
        /// The initializer assigns these init properties after the CopyFolderQueueAction
        /// constructor has run. That constructor therefore sees them unset, and only
        /// InvokeInternalAsync can rely on them.
        /// </summary>
        public override QueueAction Enqueue(string SourcePath, MatterJsonView Dest, CopyFolderOptions Options, QueueActionContext Context)
        {
            var value = new CopyFolderQueueAction(SourcePath, Dest, Options, Context)
            {
                License_Engine = Context.Model.License_Engine,
                ApiClient = ApiClient,
                Settings = Settings
            };

            return value;
        }
    }
}
