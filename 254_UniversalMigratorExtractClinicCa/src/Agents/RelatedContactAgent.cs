/*
 * Turns one RelatedContact record into a lazily produced stream of migration frames: a contact
 * packet, then email, phone, postal, web, note, matter-participation and custom-field packets.
 * Each block runs only when its matching Include_ flag is enabled through FlagOptions. Every child
 * packet derives its id from the contact id built from Input.Id and points back to it through a
 * parent reference to the ContactPacket table. Whether either name part is non-blank decides
 * person versus entity, and that choice also steers the full name, the title and the Employer
 * custom field.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Extract.ClinicCases.Legacy.JsonRelationships;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.ContactPacketKinds;
namespace UniversalMigrator.Extract.ClinicCases.Agents;
class RelatedContactAgent : Agent<RelatedContact, Include_Any>
{
    /// <summary>
    /// Each of these eight required flags gates exactly one output block in ConvertItemAsync. The
    /// protected getter limits reading to this agent and its subclasses.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    /// <summary>
    /// As an async iterator, nothing runs until the caller enumerates the result. A disabled flag
    /// simply skips its yield, and later blocks still run.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelatedContact Input, QueryExtractorInputContext InputContext)
    {
        // This contact id is reused in several ways: as the parent of every child packet, as the
        // own id of the postal and web packets, and as the base for the aggregated ids of the
        // other packets.
        var id = Frame.AggregateId($"{Input.Id}", Organizations);
        string table = MigrationDbContextTables.ContactPacket;
        var kind = ContactPacketKind.Entity;
        var full_name = Input.Organization;
        var @object = Input.ContactType;
        var nameFirst = Input.FirstName;
        var nameLast = Input.LastName;
        // For example, FirstName "Ana" with a blank LastName becomes a Person: the full name
        // becomes Organizations and the Title keeps ContactType. When both names are blank, the
        // record stays an Entity whose full name is Organization and whose Title becomes
        // Organizations.
        if (nameFirst.IsNotBlank() || nameLast.IsNotBlank())
        {
            kind = ContactPacketKind.Person;
            full_name = Organizations;
        }
        else
        {
            @object = Organizations;
        }
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Only this frame uses Create; all the child frames below use CreateIfValid.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    FullName = full_name,
                    FirstName = nameFirst,
                    LastName = nameLast,
                    Title = @object,
                },
            }.Create();
        }
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // WithIndexes pairs each (left, right) tuple with its position. That index feeds both
            // DisplayOrder and the child id, so the email at position 1 gets an id aggregated from
            // the contact id and "1".
            foreach (var (index, (left, right)) in Input.EmailAddresses.WithIndexes())
            {
                // The left label drives the parsed location and is also stored as Subject, falling
                // back to Organizations when it is null.
                var location = AddressPacketLocations.Parse(left);
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, $"{index}"),
                        DisplayOrder = index,
                        Subject = left ?? Organizations,
                        Location = location,
                        Value = right ?? Organizations,
                        Parent = PolymorphicIds.From(id, table),
                    },
                }.CreateIfValid();
            }
        }
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            foreach (var (index, (left, right)) in Input.PhoneNumbers.WithIndexes())
            {
                var location = AddressPacketLocations.Parse(left);
                // The same left label is parsed a second time here, to pick the phone kind in
                // addition to the location.
                var phoneKind = PhoneAddressPacketKinds.Parse(left);
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, $"{index}"),
                        Kind = phoneKind,
                        DisplayOrder = index,
                        Subject = left ?? Organizations,
                        Location = location,
                        PhoneNumber = right ?? Organizations,
                        Parent = PolymorphicIds.From(id, table),
                    },
                }.CreateIfValid();
            }
        }
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // Only one postal address is built, from flat fields. The single Street value is
            // wrapped in a one-element collection for WithStreets.
            yield return new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = id,
                    Location = AddressPacketLocation.Other,
                    City = Input.City,
                    Region = Input.State,
                    PostalCode = Input.PostalCode,
                    Parent = PolymorphicIds.From(id, table),
                },
            }.WithStreets([Input.Street]).CreateIfValid();
        }
        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            yield return new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = id,
                    Value = Input.Website,
                    Parent = PolymorphicIds.From(id, table),
                },
            }.CreateIfValid();
        }
        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // The note id aggregates the contact id with the table name. Unlike the postal and web
            // packets, which reuse the bare contact id, the note gets an id of its own.
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(id, MigrationDbContextTables.ContactPacket),
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(id, table),
                },
            }.CreateIfValid();
        }
        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            // The id combines the matter id and the contact id, so the same contact linked to
            // another matter yields a distinct participation. Role always takes ContactType, even
            // for entities whose Title was replaced.
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Input.Matter_Id, id),
                    Matter =
                    {
                        Id = Frame.AggregateId(Input.Matter_Id),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = id,
                        Role = Input.ContactType,
                    },
                },
            }.CreateIfValid();
        }
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            // This is a one-entry list of (field name, value) pairs. Employer receives
            // Organization only for persons, because for entities Organization has already become
            // the full name.
            foreach (var (fieldName, fieldValue) in new[]
                     {
                         (CustomFieldDefinitionPacketNames.Employer, kind == ContactPacketKind.Person
                             ? Input.Organization
                             : Organizations),
                     })
            {
                // The field id combines the contact id with the definition name, and that same
                // name serves as the definition's id below.
                var fieldId = Frame.AggregateId(id, fieldName);
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = fieldId,
                        Value = fieldValue,
                        Parent = PolymorphicIds.From(id, table),
                        CustomFieldDefinition =
                        {
                            Id = fieldName,
                        },
                    },
                }.CreateIfValid();
            }
        }
    }
}
