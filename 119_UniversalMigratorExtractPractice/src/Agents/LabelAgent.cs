/*
 * Turns each source label into a contact category packet, but only when contact categories are
 * included and the label's type is Client; otherwise it yields nothing. Deletion sets the packet
 * status, and creator and updater user names become user references.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class LabelAgent: Agent<Label, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Label Input, QueryExtractorInputContext InputContext)
    {
        // The label id is converted once and used as the packet Id, so every packet created from
        // the same label gets the same identifier.
        var id = AgentExtensions.GetLabelId(Input.Id);

        if (Include_ContactCategory.IsEnabled() && Input.Type == LabelType.Client)
        {
            yield return new ContactCategoryPacket
            {
                Status = GetPacketStatus(Input.IsDeleted),
                Id = id,
                Subject = Input.Subject,
                Description = Input.Description,
                Created =
                {
                    At = Input.Created_At,
                    By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
                },
                Updated =
                {
                    At = Input.Updated_At,
                    By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
                },
            }.Create();
        }
    }
}
