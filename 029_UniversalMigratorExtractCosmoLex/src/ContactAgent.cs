/*
 * Turns each contact record into a sequence of migration frames: the contact itself, its category
 * membership, and one frame for each email address, postal address, phone number, note and custom
 * field value it carries. The base agent pulls records from the injected query through
 * GetItemsAsync and passes each one to ConvertItemAsync. Each output kind has its own include
 * flag. Within a record, frames always come out in the same order: contact, category, emails,
 * addresses, phones, note, custom fields. Every child frame points back to the contact through the
 * same id and parent table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;
using CosmoLexContactJsonStore = UniversalMigrator.Common.CosmoLex.Agents.ContactApiQuery;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
    /// <summary>
    /// Each include flag turns one output kind on or off independently, so a disabled flag simply
    /// skips its block.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// This is the only source of records; GetItemsAsync hands it straight to the base agent.
    /// </summary>
    public required CosmoLexContactJsonStore Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing Id becomes Tag.Unavailable, and that one value is reused as the parent id for
        // every child frame below.
        var id = Input.Id ?? Tag.Unavailable;
        var parentType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Only an explicit true makes an organization; false or null both give a person.
            var kindValue = Input.ClientAsEntity == true ? ContactPacketKind.Organization : ContactPacketKind.Person;
            var candidates = new List<string> { Input.DisplayName, Input.Name, Input.EntityName };
            // Party names go after the three top-level names, so they act only as fallbacks.
            candidates.Add(Input.Parties.Select(x => x?.Name));
            // The first non-blank candidate wins. For example, with a blank DisplayName, a Name of
            // "Acme" and a party named "J. Doe", the full name is "Acme".
            var fullName = candidates
                .WhereIsNotBlank().ToList()
                .FirstOrDefault()
                .Coalesce([]);
            // Only persons are parsed into name parts, so for an organization the first, middle
            // and last names all fall back to Tag.Unavailable.
            var personName = kindValue == ContactPacketKind.Person
                ? EntityName.ParsePersonName(fullName)
                : null;

            var frame = new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = id,
                    Kind = kindValue,
                    ReferenceCode = Input.Code ?? Tag.Unavailable,
                    FullName = fullName,
                    FirstName = personName?.First ?? Tag.Unavailable,
                    MiddleName = personName?.MiddleString() ?? Tag.Unavailable,
                    LastName = personName?.Last ?? Tag.Unavailable,
                },
                Source = { Content = Serialize(Input) },
            }.Create();
            yield return frame;
        }

        if(Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // The category row takes the contact's own id and names the contact as the
            // participant.
            var frame = new Frame<ContactCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    ContactCategory = { Id = Input.ContactType ?? Tag.Unavailable },
                    Participant = { Type = parentType, Id = id },
                },
            }.CreateIfValid();
            yield return frame;
        }

        // Null parties are dropped once here, and the email, address and phone loops reuse this
        // list. Indexes are therefore positions in the filtered list: with parties [A, null, B], B
        // gets index 1.
        var parties = Input.Parties.WhereIsNotNull().ToList();

        if(Include_ContactEmailAddress.IsEnabled())
        {
            foreach(var (index, party) in parties.WithIndexes())
            {
                if(!party.EmailAddress.IsNotBlank())
                    continue;

                // The id is built from the contact id and the party index, so each party yields at
                // most one email frame.
                var frame = new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, $"{index}"),
                        DisplayOrder = index,
                        Subject = party.PartyLabel ?? Tag.Unavailable,
                        Value = party.EmailAddress,
                        Parent = PolymorphicIds.From(id, parentType),
                    },
                }.Create();
                yield return frame;
            }
        }

        if(Include_ContactPostalAddress.IsEnabled())
        {
            foreach(var (index, party) in parties.WithIndexes())
            {
                // A party is skipped only when both street lines are blank; a city or zip on its
                // own does not produce an address.
                if(!party.Address1.IsNotBlank() && !party.Address2.IsNotBlank())
                    continue;

                var frame =
                    new Frame<PostalAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, $"{index}"),
                            DisplayOrder = index,
                            Subject = party.PartyLabel ?? Tag.Unavailable,
                            City = party.City ?? Tag.Unavailable,
                            Region = $"{party.StateLongName}",
                            PostalCode = party.Zip ?? Tag.Unavailable,
                            Country = party.CountryLongName ?? Tag.Unavailable,
                            Parent = PolymorphicIds.From(id, parentType),
                        },
                    }
                    .WithStreets([party.Address1, party.Address2])
                    .Create();
                yield return frame;
            }
        }

        if(Include_ContactPhoneNumber.IsEnabled())
        {
            foreach(var (index, party) in parties.WithIndexes())
            {
                // Each party has four phone slots. Fax and work phone share the Work location, so
                // the id also includes the kind to keep them apart: for party 0, the ids end in
                // "Work","PhoneKindPhysical" and "Work","FaxKindPhysical".
                foreach(var (phoneNumber, location, phoneKind) in new[]
                {
                    (party.CellPhone, AddressPacketLocation.Mobile, PhoneAddressPacketKind.PhoneKindPhysical),
                    (party.HomePhone, AddressPacketLocation.Home, PhoneAddressPacketKind.PhoneKindPhysical),
                    (party.WorkPhone, AddressPacketLocation.Work, PhoneAddressPacketKind.PhoneKindPhysical),
                    (party.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.FaxKindPhysical),
                })
                {
                    if(!phoneNumber.IsNotBlank())
                        continue;

                    var frame =
                        new Frame<PhoneAddressPacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(id, $"{index}", $"{location}", $"{phoneKind}"),
                                Kind = phoneKind,
                                DisplayOrder = index,
                                Subject = party.PartyLabel ?? Tag.Unavailable,
                                Location = location,
                                PhoneNumber = phoneNumber,
                                Parent = PolymorphicIds.From(id, parentType),
                            },
                        }.Create();
                    yield return frame;
                }
            }
        }

        if(Include_ContactNote.IsEnabled())
        {
            // One note is produced per contact whenever this flag is on, whatever Notes contains.
            // Its id is the contact id prefixed with Agent.Tag.
            var frame =
                new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Agent.Tag, id),
                        Description = TextMember.FromText(Input.Notes),
                        Parent = PolymorphicIds.From(id, parentType),
                    },
                    Source = { Content = Serialize(Input) },
                }.Create();
            yield return frame;
        }

        if(Include_ContactCustomFieldValue.IsEnabled())
        {
            // Values are flattened across all pages, and the page itself is dropped after the
            // projection. This first filter checks the raw Value.
            var customFieldValues =
                Input.CustomFieldPages
                .EmptyIfNull()
                .SelectMany(x => x.CustomFieldValues.EmptyIfNull(), (x, y) => new { CustomFieldPage = x, CustomFieldValue = y })
                .Where(x => x.CustomFieldValue.Value.IsNotBlank())
                .Select(x => x.CustomFieldValue)
                .ToList();

            foreach(var customFieldValue in customFieldValues)
            {
                // The converted value is checked for blankness again, because conversion can yield
                // a blank even from a non-blank raw Value.
                var value = GetCustomFieldValue(customFieldValue);
                if(!value.IsNotBlank())
                    continue;

                var frame =
                    new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, $"{customFieldValue.DefinitionId}"),
                            Value = value,
                            Parent = PolymorphicIds.From(id, parentType),
                            CustomFieldDefinition = { Id = $"{customFieldValue.DefinitionId}" },
                        },
                        Source = { Content = Serialize(customFieldValue) },
                    }.CreateIfValid();
                yield return frame;
            }
        }
    }

    /// <summary>
    /// Records are streamed directly from the injected query, with no filtering here.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token) =>
        this.Cache;
}
