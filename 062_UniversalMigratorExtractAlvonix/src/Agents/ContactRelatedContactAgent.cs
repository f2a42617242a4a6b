/*
 * Converts each legacy contact relationship into one related-entity frame that links a parent
 * contact to a child contact. Each side carries a relationship type name from
 * ContactRelationshipTypes: the parent side gets the named type and the child side gets that
 * type's reciprocal.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelationship, Include_ContactRelatedContact>
{
    public required ContactRelationshipTypeCache ContactRelationshipTypes { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelationship Input, QueryExtractorInputContext InputContext)
    {
        ContactRelationshipType? OriginalContactRelationshipType = ContactRelationshipTypes.ById.TryGetValue(Input.ParentContactRelationshipTypeId);
        string? FromKind = OriginalContactRelationshipType?.Name ?? Frame.IndeterminateValue;
        // When the type is unknown, ReciprocalId is looked up as null; a missing name on either
        // side falls back to Frame.IndeterminateValue.
        string? ToKind = ContactRelationshipTypes.ById.TryGetValue(OriginalContactRelationshipType?.ReciprocalId)?.Name ?? Frame.IndeterminateValue;

        Frame<ContactRelatedEntityPacket> Output = new Frame<ContactRelatedEntityPacket>()
        {
            Original =
            {
                Id = Frame.AggregateId($"{Input.ParentContactId}", $"{Input.ChildContactId}", $"{Input.ParentContactRelationshipTypeId}"),
                Parent =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = $"{Input.ParentContactId}",
                    Kind = FromKind,
                },
                Child =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = $"{Input.ChildContactId}",
                    Kind = ToKind,
                },
            },
        }.Create();

        yield return Output;
    }
}
