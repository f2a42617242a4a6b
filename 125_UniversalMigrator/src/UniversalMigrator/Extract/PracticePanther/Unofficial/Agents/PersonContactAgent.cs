/*
 * Turns each cached person record into migration packets: the contact itself, its phone numbers,
 * its email, a postal address and an employer link, each section emitted only when its Include
 * toggle is enabled. Every packet is keyed from one contact id, taken from the person's Guid or
 * generated fresh, and children point back to it through Parent. The postal address comes from the
 * shared account CSV cache rather than the person JSON, so that section depends on AccountCsvs
 * holding a row for the same id.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class PersonContactAgent
    : Agent<PersonListJson, Include_Any>
{
    /// <summary>
    /// Each Include toggle below gates exactly one section of ConvertItemAsync, so any of them can
    /// be switched off without affecting the others.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    /// <summary>
    /// Supplies the person records that GetItemsAsync streams; PersonCustomFieldValueAgent reads
    /// the same cache type.
    /// </summary>
    public required Common.PracticePanther.Unofficial.Agents.PersonListApiCache Cache { protected get; init; }
    /// <summary>
    /// Lookup table used only for postal addresses, indexed by ids derived from contact ids through
    /// AccountCsv.GetId.
    /// </summary>
    public required Common.PracticePanther.Unofficial.Agents.AccountCsvApiCache AccountCsvs { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonListJson Input, QueryExtractorInputContext InputContext)
    {
        // A person without a Guid gets a random id, which differs on every run, so its packets
        // cannot be matched to an earlier extraction.
        var aContactId = Input.Guid ?? Guid.NewGuid().ToString();
        var aContactTable = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // When first, middle and last names are all blank, the record is classed as an
            // organization; any non-blank part makes it a person.
            ContactPacketKind tKind = new[] { Input.FirstName, Input.MiddleName, Input.LastName }.WhereIsNotBlank().Coalesce().IsBlank()
                ? ContactPacketKind.Organization : ContactPacketKind.Person;

            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = aContactId,
                    Kind = tKind,
                    FullName = new[] { Input.DisplayName, Input.AccountName }.WhereIsNotBlank().Coalesce(),
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Four fixed slots, all with display order 1, each given a stable id by appending its
            // suffix to the contact id (for example contact id plus "Phone_Mobile"). These use
            // CreateIfValid instead of Create, so the validity check decides whether a slot yields
            // a packet.
            foreach (var (aPhoneNumber, aPhoneNumberId, aLocation, aKind, aOrder) in new[]
            {
                (Input.Home, "Phone_Home", AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
                (Input.Mobile, "Phone_Mobile", AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),
                (Input.Office, "Phone_Office", AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
                (Input.Fax, "Phone_Fax", AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
            })
            {
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(aContactId, aPhoneNumberId),
                        Kind = aKind,
                        DisplayOrder = aOrder,
                        Location = aLocation,
                        PhoneNumber = aPhoneNumber,
                        Parent = PolymorphicIds.From(aContactId, aContactTable),
                    },
                }
                .CreateIfValid();
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // Only one email is taken per contact, so the packet reuses the contact id as its own
            // id.
            yield return new Frame<EmailAddressPacket>()
            {
                Original =
                {
                    Id = aContactId,
                    DisplayOrder = 1,
                    Location = AddressPacketLocation.Work,
                    Value = Input.Email,
                    Parent = PolymorphicIds.From(aContactId, aContactTable),
                },
            }
            .CreateIfValid();
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The address lookup goes through the CSV cache's own id form; when no CSV row exists
            // for this contact, no postal packet is yielded.
            string aId = AccountCsv.GetId(aContactId);

            if (AccountCsvs.ById.TryGetValue(aId, out var tAccountCsv))
            {
                yield return new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = aContactId,
                        DisplayOrder = 1,
                        Location = AddressPacketLocation.Work,
                        City = tAccountCsv.Contact_Address_City,
                        Region = tAccountCsv.Contact_Address_Region,
                        PostalCode = tAccountCsv.Contact_Address_PostalCode,
                        Country = tAccountCsv.Contact_Address_Country,
                        Parent = PolymorphicIds.From(aContactId, aContactTable),
                    },
                }
                .WithStreets([tAccountCsv.Contact_Address_Street1, tAccountCsv.Contact_Address_Street2])
                .CreateIfValid();
            }
        }

        if (Include_ContactRelatedContact.IsEnabled())
        {
            // Links the person as Employee to its account as Employer. A missing AccountGuid gets
            // a fresh random id, which matches no packet produced here.
            yield return new Frame<ContactRelatedEntityPacket>()
            {
                Original =
                {
                    Id = aContactId,
                    Parent =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Input.AccountGuid ?? Guid.NewGuid().ToString(),
                        Kind = ContactRelatedEntityPacketKind.Employer,
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = aContactId,
                        Kind = ContactRelatedEntityPacketKind.Employee,
                    },
                },
            }
            .CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<PersonListJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
