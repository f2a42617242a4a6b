/*
 * Creates each migrated document folder in the target system under the container already made for
 * its parent matter, then stamps it with identifying attributes and audit metadata. It reads the
 * parent matter, the optional category and the author and editor from result maps filled by other
 * agents. It resolves the folder path through the caching client's get-or-add call, then updates
 * the folder's custom attributes and sets the latest version's created and updated values. Each of
 * these two follow-up calls has its own try block, so a failure is logged and the container result
 * is still returned.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolderPacket, NevJson, DocumentFolderAgentOptions>
{
    public required UniversalIdAttributeApiCache UniversalIdAttribute { protected get; init; }
    public required LegacyDocIdAttributeApiCache LegacyDocIdAttribute { protected get; init; }
    public required SystemInfoApiCache SystemInfo { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }
    public required Map_Id_To_Result<DocumentCategoryPacket, DocumentCategoryResult> CategoryResults { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

    protected override int Maximum_Concurrent_Groups()
    {
        // The number of concurrent groups comes from the configured thread count.
        return ConcurrentGroups(Options.Threads);
    }

    protected override IEnumerable<Expression<Func<Frame<DocumentFolderPacket>, object>>> ActionPlanBuilder_GroupBy()
    {
        yield return ActionPlanBuilderGrouping.GroupByItem<DocumentFolderPacket>();
    }

    /// <summary>
    /// Overlap is allowed, and grouping is by item, so frames are handled independently.
    /// </summary>
    protected override bool ActionPlan_AllowOverlapped() => true;

    protected override async Task<NevJson> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        NevJson? Result = null;

        // Every referenced parent must be a matter.
        StorageAccess.AssertIfInvalid(Input,
            static x => x.Final!.Parent!.Type,
            MigrationDbContextTables.MatterPacket);

        var ParentContainerId = StorageAccess.GetOrThrow(Input,
            MatterResults,
            static x => x.Final!.Parent!.Id);

        // The category may be absent, in which case the result is null and no category attributes
        // are added further down.
        var CategoryResult = StorageAccess.GetIfPresentOrThrow(Input,
            CategoryResults,
            static x => x.Final!.DocumentCategory!.Id);

        var (Author, Editor) = AgentHelpers.GetAuthorEditor(StorageAccess, Input, Input.Final.Created.By.Id, Input.Final.Updated.By.Id, UserResults);

        // Missing computed timestamps fall back to the current UTC time.
        var Created_At = Input.Final.Created_At_Computed() ?? DateTimeOffset.UtcNow;
        var Updated_At = Input.Final.Updated_At_Computed() ?? DateTimeOffset.UtcNow;
        var Frame_Id = Input.Id;

        // All API work happens only when a scope id is set; otherwise the method returns null.
        if (Scope.Value?.Id != null)
        {
            var ParentEnvId = ParentContainerId;
            // The relative path is split into segments under the matter container; names are sent
            // without sanitizing.
            var Segments = DocumentContentAgentHelpers.GetFolderName(Options, Input.Final!.Folder!.RelativePath!);
            Result = await AgentContext.ApiClient.Caching.Containers_GetOrAddAsync(
                new ContainerGetOrAddRequest
                {
                    ParentEnvId = ParentEnvId,
                    Path = Segments,
                    SanitizeName = false
                }, default).DefaultAwait();

            try
            {
                // update the folder
                var CustomAttributes = new Dictionary<long, string>();
                var UidAttribute = UniversalIdAttribute.Value;
                long? Uid = UidAttribute == null ? null : AttributeDefinitions.NormalizeIdLower(UidAttribute);
                if (Uid != null)
                {
                    CustomAttributes[Uid.Value] = Frame_Id ?? string.Empty;
                }
                var LegacyAttribute = LegacyDocIdAttribute.Value;
                long? LegacyAttributeId = LegacyAttribute == null ? null : AttributeDefinitions.NormalizeIdLower(LegacyAttribute);
                if (LegacyAttributeId != null)
                {
                    var LegacyId = Input!.Final!.ReferenceCode;
                    CustomAttributes[LegacyAttributeId.Value] = LegacyId ?? string.Empty;
                }
                var CategoryAttributes = CategoryResult?.Values;
                if (CategoryAttributes != null)
                {
                    foreach (var (Id, Value) in CategoryAttributes)
                    {
                        var CanonicalId = AttributeDefinitions.NormalizeIdLower(Id);
                        CustomAttributes[CanonicalId] = Value ?? string.Empty;
                    }
                }
                // Blank values are dropped, so a null frame id or reference code stored as an
                // empty string adds no attribute.
                var FinalCustomAttributes = CustomAttributes
                    .Where(x => x.Value.IsNotBlank())
                    .ToImmutableDictionary(x => x.Key, x => x.Value);
                // The name is taken from the get-or-add result, so the update changes attributes
                // and keeps the folder's name.
                var Request = new ContainerUpdateRequest
                {
                    EnvId = Result.EnvId,
                    Name = Result.Attributes.Name,
                    CustomAttributes = FinalCustomAttributes
                };
                await AgentContext.ApiClient.Container.UpdateAsync(Request, default).DefaultAwait();
            }
            catch (Exception e)
            {
                // The error is swallowed and logged so the version-attribute step still runs.
                e.Ignore();
                Context.Logger.Error(e);
            }

            // set the attributes of the latest version
            try
            {
                // The list is seeded with 1 so that Last() always has a value; for example,
                // versions 1 and 3 give [1, 1, 3] and pick 3, and no versions give 1.
                var Versions = new List<long>();
                Versions.Add(1);
                Versions.AddRange(Result!.Versions?.Versions.EmptyIfNull().Select(x => x.Number) ?? Enumerable.Empty<long>());
                var Version = Versions.Last();
                var Request = new ContainerItemSetAttributesRequest
                {
                    EnvId = Result!.EnvId,
                    Version = Version,
                    Created_At = Created_At,
                    Created_By = Author,
                    Updated_At = Updated_At,
                    Updated_By = Editor
                };
                // This sets the created and updated times and users on that version, using the
                // values resolved before the API calls.
                await AgentContext.ApiClient.ContainerItem.SetAttributesAsync(Request, default).DefaultAwait();
            }
            catch (Exception e)
            {
                e.Ignore();
                Context.Logger.Error(e);
            }
        }

        return Result!;
    }

    protected override IQueryable<Frame<DocumentFolderPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFolderPacket>> DbSet)
    {
        var Base = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Only folders whose parent is a matter reach the inject step.
        return Base.Where(x => x.Final!.Parent!.Type == MigrationDbContextTables.MatterPacket);
    }
}
