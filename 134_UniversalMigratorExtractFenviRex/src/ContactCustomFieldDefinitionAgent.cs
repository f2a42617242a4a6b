/*
 * Turns each custom field definition record read from the cache into up to two frames, each gated
 * by its own include switch. The first frame registers the definition as a participant of a custom
 * field category. The second describes the definition itself under the contact type. Both frames
 * share one Id string built from the input Id, so the category link and the definition line up.
 * ConvertItemAsync yields the frames lazily, with the category link coming before the definition.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.FenviRex.Agents
{
    internal class ContactCustomFieldDefinitionAgent : Agent<RelationshipTypeCustomFieldDefinitionJson, Include_Any>
    {
        public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

        public required RelationshipTypeCustomFieldDefinitionApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(RelationshipTypeCustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
        {
            // String interpolation renders the Id as text. A null value would become an empty
            // string rather than throwing.
            string Id = $"{Input.Id}";

            if (Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
            {
                string CustomFieldDefinitionType = MigrationDbContextTables.CustomFieldDefinitionPacket;

                Frame<CustomFieldCategoryParticipatingEntityPacket> Entity = new Frame<CustomFieldCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        CustomFieldCategory = { Id = $"{Input.Links?.ParticipantType}" },
                        Participant =
                        {
                            Type = CustomFieldDefinitionType,
                            Id = Id
                        }
                    }
                }.Create();

                yield return Entity;
            }

            if (Include_ContactCustomFieldDefinition.IsEnabled())
            {
                string Kind = GetCustomFieldDefinitionType(Input.DataType);

                // Parent gets only the contact table type and no Id, so the definition is tied to
                // contacts as a whole rather than to one contact.
                string Type = MigrationDbContextTables.ContactPacket;

                Frame<CustomFieldDefinitionPacket> Entity = new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Kind = Kind,
                        DisplayOrder = Input.FormOrder,
                        ReferenceCode = Input.Name ?? string.Empty,
                        Subject = Input.Label ?? string.Empty,
                        Description = Input.Description ?? string.Empty,
                        Required = Input.Required,
                        Parent = { Type = Type },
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

        protected override IAsyncEnumerable<RelationshipTypeCustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
        {
            // The cache object itself is the item sequence, so enumeration and any loading happen
            // inside it.
            return Cache;
        }
    }
}
