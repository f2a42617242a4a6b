/*
 * Turns each group in the group cache into category packets. GetItemsAsync hands the cache itself
 * to the base Agent as the item stream. ConvertItemAsync then yields a user-category frame, a
 * contact-category frame, both, or none, depending on which include switches are enabled. Both
 * frames get the same id, subject, parent and serialized source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Caching;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

internal class GroupAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    public required GroupApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input,
        QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // Computed once and reused as the Id of both frames, so a group emitted as both kinds of
        // category keeps one identifier in each.
        var id = GetGroupId(Input.Id);

        if (Include_UserCategory.IsEnabled())
        {
            yield return new Frame<UserCategoryPacket>()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.DisplayName ?? "Unnamed Private Messaging Folder",
                    ParentUserCategory = { Id = GetGroupId(Input.ParentIds.Coalesce()) },
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }

        if (Include_ContactCategory.IsEnabled())
        {
            yield return new Frame<ContactCategoryPacket>()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.DisplayName ?? "Unnamed Private Messaging Folder",
                    ParentContactCategory = { Id = GetGroupId(Input.ParentIds.Coalesce()) },
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache object itself serves as the async item sequence.
        return Cache;
    }
}
