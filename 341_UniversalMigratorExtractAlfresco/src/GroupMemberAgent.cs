/*
 * Turns each group membership from the member query into participation packets that link a member
 * to the category built from its group. ConvertItemAsync maps the group id and member id, stops if
 * the member id comes out blank, and combines the two ids into one id. It then yields a
 * user-category participant frame and a contact-category participant frame, or either one,
 * according to the two include switches. Both frames carry that combined id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Caching;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

internal class GroupMemberAgent : Agent<GroupMemberJson, Include_Any>
{
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact
    {
        protected get;
        init;
    }

    /// <summary>
    /// Enumerated directly by GetItemsAsync as the source of memberships.
    /// </summary>
    public required GroupMemberApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupMemberJson Input,
        QueryExtractorInputContext InputContext, AgentContext Context)
    {
        var groupId = GetGroupId(Input.GroupId);

        // Person members go through the person id mapping. Any other MemberType value goes through
        // GetAuthorityId instead.
        var personId = Input.MemberType == GroupMemberJsonMemberType.Person
            ? GetPersonId(Input.Id)
            : GetAuthorityId(Input.Id);

        // A blank member id leaves no participant to reference, so the membership yields no frames
        // for either switch.
        if (personId.IsBlank())
            yield break;

        // Combines the group id and member id into one id shared by both frames below, so each
        // membership row is keyed by the pair rather than by either side alone.
        var id = Frame.AggregateId(groupId, personId);

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            yield return new Frame<UserCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    UserCategory = { Id = groupId },

                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = personId
                    },
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            yield return new Frame<ContactCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    ContactCategory = { Id = groupId },

                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = personId
                    },
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<GroupMemberJson> GetItemsAsync(CancellationToken Token)
    {
        // The query object itself is returned as the async item sequence.
        return Cache;
    }
}
