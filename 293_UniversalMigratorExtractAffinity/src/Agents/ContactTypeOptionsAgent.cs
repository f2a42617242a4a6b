/*
 * Turns one contact-type options record into packets: a contact category carrying the record's
 * subject, then one custom field definition per entry, each output gated by its own include
 * switch.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

internal class ContactTypeOptionsAgent : Agent<ContactTypeOptions, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactTypeOptions Input,
        QueryExtractorInputContext InputContext)
    {
        // The record id serves as the category id and as the prefix of every field definition id,
        // keeping both outputs linked to the same source record.
        string aggregateId = Input.Id;

        if (this.Include_ContactCategory.IsEnabled())
        {
            var frame = new Frame<ContactCategoryPacket>
            {
                Original =
                {
                    Id = aggregateId,
                    Subject = Input.Subject,
                },
            }.Create();

            yield return frame;
        }

        if (this.Include_ContactCustomFieldDefinition.IsEnabled())
        {
            // Every definition is attached to the contact table, so these fields belong to
            // contacts.
            string parentType = MigrationDbContextTables.ContactPacket;
            foreach (var (column, entry) in Input.Entries)
            {
                // Only the date-of-birth column becomes a date field; any other column becomes a
                // single text line.
                string kind = column == ContactColumn.DateOfBirth ? CustomFieldDefinitionPacketKind.Date : CustomFieldDefinitionPacketKind.TextLine;
                // Hidden entries are still built, with Skip status instead of Valid, and only
                // Required visibility marks the field required; the id joins the record id with
                // the column rendered as text.
                var frame = new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Status = entry.Visibility == ContactTypeOptionVisibility.Hidden ? PacketStatus.Skip : PacketStatus.Valid,
                        Id = Frame.AggregateId(aggregateId, $"{entry.Column}"),
                        Kind = kind,
                        Subject = entry.Subject,
                        Required = entry.Visibility == ContactTypeOptionVisibility.Required,
                        Parent =
                        {
                            Type = parentType,
                        },
                    },
                }.CreateIfValid();

                yield return frame;
            }
        }
    }
}
