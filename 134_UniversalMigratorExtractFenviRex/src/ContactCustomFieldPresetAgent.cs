/*
 * Maps each custom field preset record, read from an API query object, to one preset frame when
 * its include switch is on. The preset is linked to its definition through the record's
 * participant data field link.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.FenviRex.Agents
{
    internal class ContactCustomFieldPresetAgent : Agent<RelationshipTypeCustomFieldPresetJson, Include_Any>
    {
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

        public required RelationshipTypeCustomFieldPresetApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(RelationshipTypeCustomFieldPresetJson Input, QueryExtractorInputContext InputContext)
        {
            // Null-coalescing turns a missing Id into an empty string.
            string Id = Input.Id ?? string.Empty;

            if (Include_ContactCustomFieldPreset.IsEnabled())
            {
                Frame<CustomFieldPresetPacket> Entity = new Frame<CustomFieldPresetPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        DisplayOrder = Input.ListOrder,
                        ReferenceCode = Input.Name ?? string.Empty,
                        Subject = Input.Value ?? string.Empty,
                        CustomFieldDefinition = { Id = $"{Input.Links?.ParticipantDataField}" },
                        Created = { At = Input.CreatedTimestamp },
                        Updated = { At = Input.ModifiedTimestamp }
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                }.Create();

                yield return Entity;
            }
        }

        protected override IAsyncEnumerable<RelationshipTypeCustomFieldPresetJson> GetItemsAsync(CancellationToken Token)
        {
            // The query object is returned directly as the async sequence of presets.
            return Cache;
        }
    }
}
