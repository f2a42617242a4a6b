/*
 * Turns one legacy contact row into a stream of migration packets: a contact packet, one note
 * packet per note field, and one custom field value packet per custom string and custom long slot.
 * Each of the three groups is emitted only when its include toggle is enabled. Every derived id is
 * built from the contact id, and notes and custom values name the contact as their parent, so the
 * contact id scheme ties all output together.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ContactEase.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Custom field definitions; only the first cached value is read, to learn how the custom long
    /// slots are typed.
    /// </summary>
    public required CustomFieldCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        string contactId = GetContactId(Input.Id);

        // Parent type tag shared by the note and custom value packets, naming the contact table.
        string contactType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = contactId,
                    FirstName = Input.First_Name,
                    MiddleName = Input.Middle_Name,
                    LastName = Input.Last_Name,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    },
                    Updated =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            }.Create();

        if (Include_ContactNote.IsEnabled())
        {
            // Note1 and Note2 map to indexes 1 and 2, which feed both the note id and the subject,
            // so these pairs must stay distinct.
            ValueTuple<string, int>[] list =
            [
                (Input.Note1, 1),
                (Input.Note2, 2),
            ];

            foreach ((string note, int index) in list)
            {
                string noteId = Frame.PrefixId(contactId, index);

                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = noteId,
                        Subject = note.IsNotBlank() ? $"{Res.ContactNote_Prefix}{index}" : Res.ContactNote_Fallback,
                        Description = TextMember.FromText(note),
                        Parent = PolymorphicIds.From(contactId, contactType),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            ImmutableArray<string> customStrings = Input.CustomStrings;

            // String values pass through unchanged; the custom field id depends only on the slot
            // index, so the same slot on every contact shares one definition, and combining it
            // with the contact id gives one value id per contact per slot.
            foreach ((int index, string value) in customStrings.WithIndexes())
            {
                string customFieldId = GetCustomStringCustomFieldId(index);

                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, customFieldId),
                        Value = value,
                        Parent = PolymorphicIds.From(contactId, contactType),
                        CustomFieldDefinition =
                        {
                            Id = customFieldId,
                        },
                    },
                }.CreateIfValid();
            }

            ImmutableArray<long?> customLongs = Input.CustomLongs;

            // Every custom long defaults to Unknown; the types of the first cached custom field replace them when the cache holds one.
            ImmutableArray<CustomLongType> customLongTypes = Enumerable.Range(0, CustomFieldCounts.CustomLongs)
                .Select(_ => CustomLongType.Unknown)
                .ToImmutableArray();

            // The first cached field's types apply to every contact; with an empty cache every
            // slot stays Unknown.
            if (Cache.Values.FirstOrDefault() is { } customField)
                customLongTypes = customField.CustomLongTypes;

            foreach ((int index, long? value) in customLongs.WithIndexes())
            {
                // Types are matched by slot position, so the type array must be at least as long
                // as CustomLongs.
                CustomLongType customLongType = customLongTypes[index];

                // The raw nullable long is interpreted according to its slot type before it is
                // turned into the stored string value.
                object customFieldValue = CustomFieldValueHelper.GetCustomFieldValue(value, customLongType);

                string customFieldId = GetCustomLongCustomFieldId(index);

                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, customFieldId),
                        Value = CustomFieldValuePacket.StringValue(customFieldValue),
                        Parent = PolymorphicIds.From(contactId, contactType),
                        CustomFieldDefinition =
                        {
                            Id = customFieldId,
                        },
                    },
                }.CreateIfValid();
            }
        }
    }
}
