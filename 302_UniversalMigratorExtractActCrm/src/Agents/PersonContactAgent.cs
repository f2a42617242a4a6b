/*
 * Turns each cached person into up to three packets: the contact itself, its link to a contact
 * category, and a custom field value that carries the person's Category. Each packet is made only
 * when its own include flag is enabled. All three share one contact id derived from the person's
 * id, so they all point at the same contact.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Extract.ActCrm.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonContactAgent : Agent<Person, Include_Any>
{
    /// <summary>
    /// Each of these flags gates one packet type in ConvertItemAsync. Being required, all three
    /// must be set when the agent is built, even when disabled.
    /// </summary>
    public required Include_Contact Include_Contact { init; protected get; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { init; protected get; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { init; protected get; }

    public required PersonCache Cache { init; protected get; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Person Input, QueryExtractorInputContext InputContext)
    {
        // This id is computed once and reused as the contact packet id, as the category link's id
        // and participant, and as the value's parent and part of its id, which keeps the three
        // packets consistent.
        var ContactId = GetPersonId(Input.Id);
        var ContactTable = MigrationDbContextTables.ContactPacket;

        // ContactPacket

        if (FlagOptions.IsEnabled(Include_Contact, false))
        {
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Kind = ContactPacketKind.Person,
                    FullName = Input.FullName,
                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Suffix = Input.Suffix,
                    Created =
                        {
                            At = Input.Created_At,
                            By = PolymorphicIds.FromUser($"{Input.Created_By}")
                        },
                    Updated =
                        {
                            At = Input.Updated_At,
                            By = PolymorphicIds.FromUser($"{Input.Updated_By}")
                        }
                }
            }.Create();
        }

        // ContactCategoryParticipatingEntityPacket

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false))
        {
            // The link reuses the contact id as its own id, so a person yields at most one
            // category link, from its Category to the contact itself.
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = ContactId,
                    ContactCategory = { Id = Input.Category },
                    Participant =
                    {
                        Type = ContactTable,
                        Id = ContactId
                    }
                }
            }.CreateIfValid();
        }

         // CustomFieldValuePacket

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
        {
            // The loop runs over a one-element tuple array, so one value packet is yielded per
            // person. Each added tuple would add one more value.
            foreach (var (Table, Column, Value) in new[] { (ContactTable, ContactIdStatus, Input.Category) })
            {
                // This id depends only on table and column, so every person's value points at the
                // same definition.
                var CustomFieldId = Frame.AggregateId(
                    Table,
                    Column);

                // The value id combines the contact id and the definition id, giving one id per
                // contact and field pair.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                        {
                            Id = Frame.AggregateId(ContactId, CustomFieldId),
                            Value = Value,
                            Parent = PolymorphicIds.From(ContactId, ContactTable),
                            CustomFieldDefinition =
                        {
                            Id = CustomFieldId
                        }
                        }
                }.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// The cache itself serves as the async sequence of people.
    /// </summary>
    protected override IAsyncEnumerable<Person> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

}
