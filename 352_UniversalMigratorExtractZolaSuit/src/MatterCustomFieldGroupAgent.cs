/*
 * Turns each cached practice area custom screen into a matter custom field category and a set of
 * links to the custom field definitions listed on that screen. Each output kind has its own
 * include switch. The definition identifiers are built with the same call the definition agent
 * uses, so every link points at a definition packet produced there.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class MatterCustomFieldGroupAgent : Agent<PracticeAreaCustomScreenJson, Include_Any>
{
    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

    public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required PracticeAreaCustomScreenApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaCustomScreenJson Group, AgentContext InputContext)
    {
        // The category uses the screen's own Id unchanged, unlike definitions, whose Ids are
        // derived from the matter table and Cid.
        string CustomFieldCategoryIdentifier = Group.Id;

        if (Include_MatterCustomFieldCategory.IsEnabled())
        {
            Frame<CustomFieldCategoryPacket> CustomFieldCategory = new()
            {
                Original =
                {
                    Id = CustomFieldCategoryIdentifier,
                    Subject = Group.PracticeAreaName ?? default(string?)!,

                    Parent =
                    {
                        Type = MigrationDbContextTables.MatterPacket
                    }
                },
                Source =
                {
                    Content = Serialize(Group),
                    View_Url = GetViewUrl(Group)
                }
            };

            yield return CustomFieldCategory.Create();
        }

        // The loop still runs and builds identifiers when the participation switch is off; it just
        // yields nothing.
        foreach (CustomFieldDefinitionJson CustomControl in Group.CustomControlList.EmptyIfNull())
        {
            string CustomFieldDefinitionIdentifier = GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomControl.Cid);

            if (Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
            {
                Frame<CustomFieldCategoryParticipatingEntityPacket> CustomFieldCategoryParticipatingCustomFieldDefinition = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CustomFieldCategoryIdentifier, CustomFieldDefinitionIdentifier),

                        CustomFieldCategory =
                        {
                            Id = CustomFieldCategoryIdentifier,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                            Id = CustomFieldDefinitionIdentifier
                        }
                    }
                };

                yield return CustomFieldCategoryParticipatingCustomFieldDefinition.Create();
            }
        }
    }

    /// <summary>
    /// Items are read from the cache's SafeValues; the token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<PracticeAreaCustomScreenJson> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues.ToAsyncEnumerable();
}
