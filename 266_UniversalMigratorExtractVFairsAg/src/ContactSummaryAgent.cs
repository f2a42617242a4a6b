/*
 * Turns each contact item read from the contact summary cache into migration packets: a person
 * contact, an employer link to the booth, one note packet per note and one custom field value
 * packet per user detail. GetItemsAsync hands the cache to the agent base as the item source, and
 * ConvertItemAsync yields the packets for a single item as an async stream. Each of the four
 * sections runs only when its include flag is enabled. All four share the contact id computed once
 * from the item id, so every packet points back to the same contact.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.VFairs.Caching;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.VFairs.Agents
{
    internal class ContactSummaryAgent : Agent<ContactPageJsonItem, Include_Any>
    {
        /// <summary>
        /// Each flag gates one section of ConvertItemAsync through FlagOptions.IsEnabled, and being
        /// required init, all four must be set when the agent is built.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

        public required ContactSummaryApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPageJsonItem Input, QueryExtractorInputContext InputContext)
        {
            string contactId = GetContactId(Input.Id);
            // Stored once and reused as the parent type of notes and custom field values, which
            // ties them to the contact packet table.
            string contactPacketPolypmorphicType = MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_Contact))
            {
                // Null names become empty strings, so the full-name array never holds null. Blank
                // entries are filtered out before the rest are joined with spaces.
                string firstName = Input.First_Name ?? String.Empty;
                string lastName = Input.Last_Name ?? String.Empty;

                Frame<ContactPacket> contact = new()
                {
                    Original =
                    {
                        Id = contactId,
                        Kind = ContactPacketKind.Person,
                        FullName = new[] { firstName, lastName }.WhereIsNotBlank().JoinSpace(),
                        FirstName = firstName,
                        LastName = lastName,
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                };

                yield return contact.Create();
            }

            if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
            {
                // The booth is stored as a contact-table parent of kind Employer, with this
                // contact as its Employee child. The relation reuses the contact id as its own id
                // and goes through CreateIfValid rather than Create.
                Frame<ContactRelatedEntityPacket> relation = new ()
                {
                    Original =
                    {
                        Id = contactId,
                        Parent =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = GetBoothId(Input.Booth_Id),
                            Kind = ContactRelatedEntityPacketKind.Employer,
                        },
                        Child =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = contactId,
                            Kind = ContactRelatedEntityPacketKind.Employee,
                        },
                    },
                };

                yield return relation.CreateIfValid();
            }

            if (FlagOptions.IsEnabled(Include_ContactNote))
            {
                foreach (ContactPageJsonItemNote note in Input.Notes.EmptyIfNull())
                {
                    // The note id aggregates the contact id with the note's own id, which is an
                    // empty string when null, so note ids are scoped per contact.
                    Frame<NotePacket> packet = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactId, note.Id ?? String.Empty),
                            Description = TextMember.FromText(note.Notes),
                            Parent = PolymorphicIds.From(contactId, contactPacketPolypmorphicType),
                        },
                        Source =
                        {
                            Content = Serialize(note),
                        },
                    };

                    yield return packet.Create();
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            {
                foreach (ContactPageJsonItemField field in Input.User_Details.EmptyIfNull())
                {
                    string fieldId = field.Field_Id ?? String.Empty;
                    string fieldValue = field.Field_Value ?? String.Empty;

                    // There is one value per contact and field pair: the packet id aggregates
                    // both, while the definition is referenced by the raw field id alone.
                    Frame<CustomFieldValuePacket> packet = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactId, fieldId),
                            Value = fieldValue,
                            Parent = PolymorphicIds.From(contactId, contactPacketPolypmorphicType),
                            CustomFieldDefinition =
                            {
                                Id = fieldId,
                            },
                        },
                    };

                    yield return packet.CreateIfValid();
                }
            }
        }
        /// <summary>
        /// Items are enumerated straight from the cache.
        /// </summary>
        protected override IAsyncEnumerable<ContactPageJsonItem> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
