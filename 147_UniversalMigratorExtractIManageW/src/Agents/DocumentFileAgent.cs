/*
 * Turns each document summary yielded by the injected query into migration packets for every
 * folder location where the document is filed. For each summary it reads the versions and the
 * locations from the source API and works out a list of parent entries, each with its own
 * hierarchy id. Orphan and workspace fallbacks are then pruned from that list. Each remaining
 * entry yields a profile, custom field values, downloaded version content, version packets and
 * version notes, each gated by the required include settings. A single security pass then covers
 * all the hierarchy ids that were kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class DocumentFileAgent : Agent<DocumentFileSummaryJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile
                   { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion
                   { protected get; init; }

    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote
                   { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent
                   { protected get; init; }

    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue
                   { protected get; init; }

    public required Include_DocumentFileSecurity Include_DocumentFileSecurity
                   { protected get; init; }

    public required DocumentFileApiQuery Cache
                   { protected get; init; }

    /// <summary>
    /// Resolves raw user ids on the summary and its versions, through AgentHelpers.FixUserId,
    /// before they become Created and Updated users.
    /// </summary>
    public required LibraryUserApiCache_ById LibraryUsers
                   { protected get; init; }

    /// <summary>
    /// When filtering, only parent entries whose parent is a matter packet with a non-excluded id
    /// produce any output or security ids.
    /// </summary>
    public required Filter_Ids_FromCsv<MatterPacket> Filter
                   { protected get; init; }

    /// <summary>
    /// Wraps only the location lookup; the version list and downloads in ConvertItemAsync go to the
    /// API directly.
    /// </summary>
    public required PathRateLimiter RateLimiter
                   { protected get; init; }

    protected override bool IsEnabled()
    {
        // The base check alone is not enough: IsEnabledWithout, given the security include, must
        // also pass for the agent to run.
        return base.IsEnabled()
            && IsEnabledWithout(Include_DocumentFileSecurity);
    }

    protected override int? Maximum_Concurrent_Items()
    {
        // Caps how many summaries are converted at once to the web-request concurrency level,
        // since every item makes several API calls.
        return AgentConcurrency.WebRequests;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        DocumentFileSummaryJson              Input,
        QueryExtractorInputContext           InputContext,
                  AgentContext               Context
    )
    {
        // The full version list is fetched when historical versions are wanted or when notes are
        // enabled, because notes come from each version's comment. Otherwise the summary itself
        // stands in as the one version.
        var mVersionsJson = Include_DocumentFileVersion.Includes_Historical() || FlagOptions.IsEnabled(Include_DocumentFileVersionNote)
            ? await Context.ApiClient.DocumentVersion                                                          .ListQuery(Context.User.Customer_Id, Context.Library.Id, Input.Id)     .ToListAsync().DefaultAwait()
            :                                                                                                                                                                                   [Input];

        // Versions are sorted ascending by version number before the include setting filters them,
        // so packets and downloads follow version order.
        var mLocationsJsons = Include_DocumentFileVersion.Filter(mVersionsJson.OrderBy(x => x.Version));

        var mLocationsGeneric = await RateLimiter                                                                                                                                      .InvokeAsync(() => Context.ApiClient.DocumentFile.GetLocationsAsync(Context.User.Customer_Id, Context.Library.Id, Input.Id)).DefaultAwait();

        // The version-free file id is the base of every aggregated id below; a null result becomes
        // an empty string.
        var mFileId = DocumentIds.WithoutVersion(Input.Id) ?? string.Empty;

        var mDocProfileIds = new List<string>();

        // Passed to the security generator as the type of every id collected in mDocProfileIds.
        var mParentTable = MigrationDbContextTables.DocumentFilePacket;
        var mParentFolders = new List<(string ParentType, string ParentId, string HierarchyId, string FolderPath)>();
        // Holds, for each client-rooted location, the workspace parent next to the parent taken
        // from the root's custom fields, so the second can be dropped later.
        var mWorkspaceParentFolders = new List<(string WorkspaceParentType, string WorkspaceParentId, string ParentType, string ParentId)>();
        foreach (var mLocationGeneric in mLocationsGeneric)
        {
            // Only cabinet-type entries of the location's full path form the folder path.
            var mFolderPath            = FolderNames.JoinFolderName(mLocationGeneric.FullPath                                                                                                                       .Where (x => x.WsType == WsType.Cabinet)                                                                           .ToList()                                                                           .Select (x => x.Name));
            // Joining the file id with the direct parent id gives the same file a distinct profile
            // id in each folder it is filed in.
            var mHierarchyId           = UniversalMigrator.Storage.Frame.AggregateId(mFileId, mLocationGeneric.DirectParent?.Id);

            var mLocationRoot = mLocationGeneric.Root;
            // Locations with no root add no parent entry.
            if (mLocationRoot is not null)
            {
                if (mLocationRoot.WsType == WsType.Client)
                {
                    // A client root is parented on its workspace instead of on its custom fields.
                    var (WorkspaceParentId, WorkspaceParentType)     = AgentHelpers.GetParentId_FromWorkspace(mLocationRoot.Id);

                    mParentFolders.Add((WorkspaceParentType, WorkspaceParentId, mHierarchyId, mFolderPath));

                    var (ParentId, ParentType)                       = AgentHelpers.GetParentId_FromCustoms(mLocationRoot.Custom1, mLocationRoot.Custom2);
                    mWorkspaceParentFolders.Add((WorkspaceParentType, WorkspaceParentId, ParentType, ParentId));
                }
                else
                {
                    var    (ParentId, ParentType)                        = AgentHelpers.GetParentId_FromCustoms(mLocationRoot.Custom1, mLocationRoot.Custom2);

                    mParentFolders.Add((ParentType, ParentId, mHierarchyId, mFolderPath));
                }
            }
        }

        // A fallback orphan entry is always added under the document's own workspace, with a
        // hierarchy id built from the file id and that workspace parent id.
        var (OrphanedWorkspaceParentId, OrphanedWorkspaceParentType)   = AgentHelpers.GetParentId_FromWorkspace(Input.Workspace_Id);
               mParentFolders.Add((OrphanedWorkspaceParentType, OrphanedWorkspaceParentId, UniversalMigrator.Storage.Frame.AggregateId(mFileId, OrphanedWorkspaceParentId), FolderNames.OrphanedFolderName));

        // A second orphan entry uses the parent from the document's custom fields; a hash of that
        // parent id is mixed into its hierarchy id.
        var (OrphanedFolderParentId, OrphanedFolderParentType)         = AgentHelpers.GetParentId_FromCustoms(Input.Custom1, Input.Custom2);
               mParentFolders.Add((OrphanedFolderParentType, OrphanedFolderParentId, UniversalMigrator.Storage.Frame.AggregateId(mFileId, OrphanedFolderParentId, UniversalMigrator.Storage.Frame.GetHash(OrphanedFolderParentId)), FolderNames.OrphanedFolderName));

        // An orphan entry is dropped when the same parent already has a real folder entry. For
        // example, (Matter, M, "A/B") plus (Matter, M, orphaned) leaves only "A/B".
        foreach (var (ParentType, ParentId) in mParentFolders.Where(x => x.FolderPath == FolderNames.OrphanedFolderName)
                                                             .Select(x => (x.ParentType, x.ParentId))
                                                             .Distinct()
                                                             .ToList())
        {
            if (mParentFolders.Where (x => x.ParentType == ParentType && x.ParentId == ParentId && x.FolderPath != FolderNames.OrphanedFolderName).Any())
            {
                mParentFolders.RemoveAll(x => x.ParentType == ParentType && x.ParentId == ParentId && x.FolderPath == FolderNames.OrphanedFolderName);
            }
        }

        // Where a client location's workspace parent is still in the list, every entry parented on
        // that location's custom-field parent is removed, including an orphan entry with that
        // parent.
        foreach (var (WorkspaceParentType, WorkspaceParentId, ParentType, ParentId) in mWorkspaceParentFolders)
        {
            if (mParentFolders.Where (x => x.ParentType == WorkspaceParentType   && x.ParentId       == WorkspaceParentId).Any())
            {
                mParentFolders.RemoveAll(x => x.ParentType == ParentType &&x.ParentId == ParentId);
            }
        }

        if (mParentFolders.IsEmpty())
        {
            // Last-resort entry with no parent, using the bare file id as hierarchy id, so the
            // document is still emitted.
            mParentFolders.Add((string.Empty, string.Empty, mFileId, FolderNames.OrphanedFolderName));
        }

        foreach (var mParentFolder in mParentFolders)
        {
            var (ParentType, ParentId, HierarchyId, FolderPath)    = mParentFolder;

            // Skipped entries add nothing to mDocProfileIds, so they also get no security packets.
            if (Filter.IsFiltering() && (ParentType != MigrationDbContextTables.MatterPacket || Filter.IsIdExcluded(ParentId)))
            {
                continue;
            }

            // Collected even when the profile include is off, because security at the end still
            // needs these ids.
            mDocProfileIds.Add(HierarchyId);

            if (FlagOptions.IsEnabled(Include_DocumentFile))
            {
                var mFileName      = Input.Name ?? string.Empty;
                var mFileExtension = Input.Extension ?? string.Empty;

                var mDocProfile = new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id                              = HierarchyId,

                        ReferenceCode                   = $"{Input.Document_Number}",

                        Folder                          =
                        {
                            RelativePath                = FolderPath,
                        },

                        File                            =
                        {
                            Name                        = mFileName,
                            Extension                   = mFileExtension,
                        },

                        Parent                          = UniversalMigrator.Storage.PolymorphicIds.From(ParentId, ParentType),

                        DocumentCategory                =
                        {
                            Id                          = AgentHelpers.GetDocumentCategoryId(Input.Class, Input.SubClass),
                        },

                        Created                         =
                        {
                            At                          = Input.Create_Date,
                            By                          = AgentHelpers.FixUserId(Input.Operator,             LibraryUsers) .FromUser(),
                            OnBehalfOf                  = AgentHelpers.FixUserId(Input.Author,               LibraryUsers) .FromUser(),
                        },

                        Updated                         =
                        {
                            At                          = Input.Edit_Date,
                            By                          = AgentHelpers.FixUserId(Input.Last_User,            LibraryUsers) .FromUser(),
                        },
                    },

                    Source                              =
                    {
                        Content                         = AgentHelpers.Serialize(Input),
                        View_Url                        = GetViewUrl(Input),
                    },
                }.Create();

                yield return mDocProfile;
            }

            if (FlagOptions.IsEnabled(Include_DocumentFileCustomFieldValue))
            {
                // The custom value id joins the file id, the custom index padded to three digits
                // (index 5 becomes "005") and the hierarchy id, so each location gets its own
                // values.
                foreach (var (Id, Value) in AgentHelpers.GetCustomValues(Input))
                {
                    var mCustomValue = new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id                         = UniversalMigrator.Storage.Frame.AggregateId(mFileId, $"{Id:000}", HierarchyId),
                            Value                      = Value,

                            Parent                     = UniversalMigrator.Storage.PolymorphicIds.From(HierarchyId, MigrationDbContextTables.DocumentFilePacket),
                            CustomFieldDefinition      =
                            {
                                Id                     = AgentHelpers.GetCustomId(Id),
                            },
                        },
                    }.CreateIfValid();

                    yield return mCustomValue;
                }
            }

            foreach (var mVersion in mLocationsJsons)
            {
                // The version id is scoped by hierarchy id, so each location gets its own version
                // packets.
                var mVersionId       = UniversalMigrator.Storage.Frame.AggregateId(HierarchyId, mVersion.Id);

                // Passed to AcquireAsync as a delegate rather than called here, so the comparer
                // decides whether a download happens.
                Task<TemporaryFile> DownloadAsync_Version() => Context.ApiClient.DocumentVersion.DownloadAsync(Context.User.Customer_Id, Context.Library.Id, mVersion);

                var mVersionCreated_At   = mVersion.Create_Date;
                var mVersionUpdated_At   = mVersion.Edit_Date;
                // The path depends only on document number, version and extension, not on the
                // location. For document 1234, version 2, extension docx, the file name is
                // "1234-v2.docx" under Versions and the folderized number segments.
                var mVersionContentPath  = Include_DocumentContent.JoinPath([@"Versions", .. DocumentContentPacket.FolderizeId(mVersion.Document_Number), $"{mVersion.Document_Number}-v{mVersion.Version}.{mVersion.Extension}"]);

                // AcquireAsync hands back an exception value instead of throwing it. Processing
                // continues, and any failure is reported as error frames and as the version
                // packet's status.
                var mAcquireException    = await new DocumentFileComparer
                {
                    FullPath             = mVersionContentPath,
                    Updated_At           = mVersionUpdated_At,
                    Created_At           = mVersionCreated_At,
                    Size                 = mVersion.Size,

                }.AcquireAsync(DownloadAsync_Version).DefaultAwait();

                // Error frames are tied to the version id in the version table even when the
                // version include is off.
                foreach (var mError in UniversalMigrator.Storage.Frame.FromExceptions(mAcquireException, mVersionId, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return mError;
                }

                if (Include_DocumentFileVersion.IsEnabled())
                {
                    var mDocVersion = new Frame<DocumentFileVersionPacket>
                                            {
                                                Original =
                                                {
                                                    Id                     = mVersionId,

                                                    DisplayOrder           = mVersion.Version,

                                                    Content                =
                                                    {
                                                        FromPath           = mVersionContentPath,
                                                    },

                                                    DocumentFile           =
                                                    {
                                                        Id                 = HierarchyId,
                                                    },

                                                    Created                =
                                                    {
                                                        At                 = mVersionCreated_At,
                                                        By                 = AgentHelpers.FixUserId(mVersion.Operator,      LibraryUsers).FromUser(),
                                                        OnBehalfOf         = AgentHelpers.FixUserId(mVersion.Author,        LibraryUsers).FromUser(),
                                                    },

                                                    Updated                =
                                                    {
                                                        At                 = mVersionUpdated_At,
                                                        By                 = AgentHelpers.FixUserId(mVersion.Last_User,     LibraryUsers).FromUser(),
                                                    },

                                                    Meta                   =
                                                    {
                                                        ContentSize        = mVersion.Size,
                                                    },
                                                },

                                                Source                     =
                                                {
                                                    Content                = AgentHelpers.Serialize(mVersion),
                                                    View_Url               = GetViewUrl(mVersion),
                                                },
                                            }.Create()
                                             .WithStatus(mAcquireException);

                    yield return mDocVersion;
                }

                if (FlagOptions.IsEnabled(Include_DocumentFileVersionNote))
                {
                    var mDocVersionComment = new Frame<NotePacket>
                                                   {
                                                       Original =
                                                       {
                                                           Id            = UniversalMigrator.Storage.Frame.AggregateId(HierarchyId, mVersion.Id),
                                                           Description   = TextMember.FromText(mVersion.Comment),

                                                           Parent        = UniversalMigrator.Storage.PolymorphicIds.From(mVersionId, MigrationDbContextTables.DocumentFileVersionPacket),
                                                       },
                                                   }.CreateIfValid();

                    yield return mDocVersionComment;
                }
            }
        }

        if (FlagOptions.IsEnabled(Include_DocumentFileSecurity))
        {
            // Runs once per document, after every location loop, over all hierarchy ids kept by
            // the filter. The source object id is the document's full id, not the version-free
            // one.
            await foreach (var mDocumentProfilePacket in new SecurityGenerator
            {
                ApiClient                  = Context.ApiClient,
                Source_Customer_Id         = Context.User.Customer_Id,
                Source_Library_Id          = Context.Library.Id,
                Source_Object_Id           = Input.Id,
                Source_Object_Type         = Input.WsType,
                My_Ids                     = [..mDocProfileIds],
                My_Type                    = mParentTable

            }.GenerateAsync().DefaultAwait())
            {
                yield return mDocumentProfilePacket;
            }
        }
    }

    protected override IAsyncEnumerable<DocumentFileSummaryJson> GetItemsAsync(CancellationToken Token)
    {
        // Items come straight from the injected document query, which already enumerates
        // asynchronously.
        return Cache;
    }
}
