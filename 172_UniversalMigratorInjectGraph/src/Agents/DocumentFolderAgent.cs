/*
 * Creates a document folder through Microsoft Graph for one folder packet and returns the
 * resulting DriveItem. InjectItemAsync first hands the packet's parent type and the MatterPacket
 * table to StorageAccess.AssertIfInvalid. It then splits the folder value into segments and passes
 * them to the injected CreateFolderAction. When the packet carries a created or updated time, it
 * patches the new item's file system info with those times. That patch is optional: if it fails,
 * the created folder is still returned.
 */
using System.Linq.Expressions;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Inject.Graph.Agents.Documents.Folders;
using UniversalMigrator.Inject.Graph.Agents.Including;
using UniversalMigrator.Inject.Graph.Agents.Matters;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Inject.Graph.Agents.Clients;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Inject.Graph.Agents.Documents;
using UniversalMigrator.Globalization;
using UniversalMigrator.Resources;
using UniversalMigrator.Client;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Engine.Data;
using UniversalMigrator.Engine.Interactive;
using UniversalMigrator.Engine.Interactive.Inject;
using UniversalMigrator.Engine.Interactive.Inject.Agents;
using UniversalMigrator.Engine.Interactive.Scan.Agents;
using UniversalMigrator.Engine.Repositories;
using UniversalMigrator.Engine.Workloads;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.Kiota.Abstractions;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Common.Graph.Utilities;
using System.Collections.Immutable;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Sites;
using Microsoft.Graph.Sites.Item.Drives;
using Microsoft.Graph.Sites.Item.Drives.Item.Bundles;
using Microsoft.Graph.Users;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Agents.IDR.Clients;
using UniversalMigrator.Inject.Graph.Agents.IDR.Communications;
using UniversalMigrator.Inject.Graph.Agents.IDR.Communications.Calls;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Data.Models;
using Microsoft.EntityFrameworkCore.Migrations;
using UniversalMigrator.Globalization;
using UniversalMigrator.Resources;
using UniversalMigrator.Client;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Engine.Data;
using UniversalMigrator.Engine.Interactive;
using UniversalMigrator.Engine.Interactive.Inject;
using UniversalMigrator.Engine.Interactive.Inject.Agents;
using UniversalMigrator.Engine.Interactive.Scan.Agents;
using UniversalMigrator.Engine.Repositories;
using UniversalMigrator.Engine.Workloads;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Common.Graph.Utilities;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Users;
namespace UniversalMigrator.Inject.Graph.Agents;

/// <summary>
/// Creates document folders using Graph API directly.
/// </summary>
internal class DocumentFolderAgent : Agent<DocumentFolderPacket, DriveItem, Include_DocumentFolder>
{
    /// <summary>
    /// Injected at initialization; receives the split segments, this agent's StorageAccess and the
    /// input frame, and returns the created DriveItem or null.
    /// </summary>
    public required CreateFolderAction CreateFolderAction { protected get; init; }

    protected override async Task<DriveItem?> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        DriveItem? result = null;

        // Use existing folder creation logic
        StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type, MigrationDbContextTables.MatterPacket);

        // Turns the packet's single folder value into a sequence of name segments, which is what
        // CreateFolderAsync takes instead of the raw string.
        var segments = FolderNames.SplitFolderName(Input.Final.Folder);
        result = await CreateFolderAction.CreateFolderAsync(StorageAccess, segments, Input);

        // Set timestamps if available
        if (result is not null && (Input.Final.Created.At.HasValue || Input.Final.Updated.At.HasValue))
        {
            // Only FileSystemInfo is set on this patch body, and a missing timestamp is passed as
            // null; for example, with only Updated.At present, CreatedDateTime is null here.
            var updateItem = new DriveItem
            {
                FileSystemInfo = new Microsoft.Graph.Models.FileSystemInfo
                {
                    CreatedDateTime = Input.Final.Created.At,
                    LastModifiedDateTime = Input.Final.Updated.At,
                },
            };

            // Update driveItem via Graph API
            if (result.ParentReference?.DriveId is not null && result.Id is not null)
            {
                // Any exception from the patch is caught and ignored, so the item still succeeds
                // with the folder from CreateFolderAsync instead of failing.
                try
                {
                    // Addresses the item by its parent drive ID and its own ID, both checked for
                    // null just above, using the agent's API client.
                    var updated = await AgentContext.ApiClient.Client.Drives[result.ParentReference.DriveId].Items[result.Id].PatchAsync(updateItem);
                    // Prefers the item returned by the patch, but keeps the created item when the
                    // patch returns null.
                    result = updated ?? result;
                }
                catch (Exception ex)
                {
                    // Timestamp update is optional
                    ex.Ignore();
                }
            }
        }

        // Null when CreateFolderAsync returned null, in which case the timestamp step was skipped
        // entirely.
        return result;
    }
}
