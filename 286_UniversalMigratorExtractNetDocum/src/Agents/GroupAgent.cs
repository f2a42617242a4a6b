/*
 * Turns each group read from the shared group cache into at most one user-category frame, carrying
 * its visibility, internal or external kind, name and the serialized group JSON as source content.
 * Frames are produced only while Include_UserCategory is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

/// <summary>
/// <inheritdoc/>
/// <para>
/// <see href="https://api.netdocuments.com/v1/Help/Api/System.String[]/GET-v1-organization-group"><c>GET /v1/organization/group</c></see>
/// </para>
/// </summary>
/// <returns><inheritdoc/></returns>
internal class GroupAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }
    public required GroupApiCache Cache { protected get; init; }

    /// <summary>
    /// The cache itself is the item source, so every group it yields is passed to ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token) =>
        Cache;

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(GroupJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The id check runs before the include check, so a group without an id throws even when
        // user categories are disabled.
        string UserCategoryId = Input.Group?.Id ?? throw new InvalidOperationException();

        if (Include_UserCategory.IsEnabled())
        {
            // A Department group maps to Internal and any other type, including a missing one, to
            // External; HideInUserGroupsList true gives Invisible; a missing name throws.
            yield return new Frame<UserCategoryPacket>
            {
                Original =
                {
                    Status = Input.HideInUserGroupsList
                        ? PacketStatus.Invisible
                        : PacketStatus.Visible,
                    Id = UserCategoryId,
                    Kind = Input.Group?.Type == GroupJsonGroupType.Department
                        ? UserPacketKind.Internal
                        : UserPacketKind.External,
                    Subject = Input.Group?.Name ?? throw new InvalidOperationException(),
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            }.Create();
        }
    }
}
