/*
 * Turns each LeanLaw contact record from the injected query into a stream of migration frames: one
 * contact packet, followed by email, phone, postal address, note and custom field value packets.
 * Each packet group is emitted only when its own include switch is enabled. Every child packet
 * points back to the contact through a parent id built from the contact id and the ContactPacket
 * table. The person-or-organization decision is made once, before any frame is built, because it
 * changes both the contact's full name and the company name used for the employer custom field.
 */
#pragma warning disable

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Compression;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class ContactAgent : Agent<
    ContactJson, Include_Any
    > {
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// GetItemsAsync hands this object back directly as the item source, so it is the only place
    /// contacts are read from.
    /// </summary>
    public required ContactApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext) {
        // Every child id and parent reference below is built from this value, so a missing id
        // becomes an empty string rather than null.
        var inputId = Input.Id ?? "";
        var inputTable = MigrationDbContextTables.ContactPacket;

        // Contact Packet
        {
            // Blank entries are filtered out before Coalesce, so a blank custom name falls through
            // to the company name and then to the record name, for example ("", "Acme", "Jane
            // Doe") gives "Acme".
            var fullName = new[] {
                Input.Contact?.CustomName ?? "",
                Input.Contact?.CompanyName ?? "",
                Input.Name ?? ""
            }.WhereIsNotBlank().Coalesce();

            // The company name is kept separately because it later fills the Employer_Name custom
            // field for people.
            var companyName = Input.Contact?.CompanyName ?? "";
            var jobTitle = Input.Contact?.Title ?? "";

            var firstName = Input.Contact?.First ?? "";
            var middleName = Input.Contact?.Middle ?? "";
            var lastName = Input.Contact?.Last ?? "";

			var contactKind = ContactPacketKind.Person;
			// A contact with no first, middle or last name is treated as an organization. Its
			// company name, when not blank, becomes the full name, overriding the coalesced value
			// even when a custom name was set.
			if(firstName.IsBlank() && middleName.IsBlank() && lastName.IsBlank()) {
                contactKind = ContactPacketKind.Organization;

                // Company Name
                fullName = companyName.IsBlank() ? fullName : companyName;
                // Cleared so that an organization does not list its own name as its employer; the
                // Employer_Name value built later is then an empty string.
                companyName = "";
            }

            // The contact frame uses Create rather than CreateIfValid, and it carries the whole
            // serialized input record as its source content.
            if(Include_Contact.IsEnabled()) {
                yield return new Frame<ContactPacket>() {
                    Original = {
                        Id = inputId,
                        Kind = contactKind,
                        FullName = fullName,
                        FirstName = firstName,
                        MiddleName = middleName,
                        LastName = lastName,
                        Suffix = Input.Contact?.Suffix ?? "",
                        Created = {
                            At = Input.CreatedAt,
                            By = PolymorphicIds.FromUser(Input.CreatedBy.Coalesce())
                        }
                    },
                    Source = {
                        Content = Serialize(Input)
                    }
                }.Create();
            }

            // Email Addresses
            if (Include_ContactEmailAddress.IsEnabled()) {
                // Each slot gets a fixed id from the contact id plus its subject, for example
                // contact "42" gives ids aggregated from ("42", "General") and ("42", "Billing").
                // The Cc field is filed as the billing address, and null values become empty
                // strings so CreateIfValid decides whether the frame is emitted.
                foreach (var (subject, location, value) in new[] {
                    ("General", AddressPacketLocation.Home, Input.Contact?.Email),
                    ("Billing", AddressPacketLocation.Billing, Input.Contact?.Cc),
                }) {
                    yield return new Frame<EmailAddressPacket>() {
                        Original = {
                            Id = Frame.AggregateId(inputId, subject),
                            Subject = subject,
                            Location = location,
                            Value = value ?? "",
                            Parent = PolymorphicIds.From(inputId, inputTable)
                        }
                    }.CreateIfValid();
                }
            }

            // Phone Numbers
            if (Include_ContactPhoneNumber.IsEnabled()) {
                // There are four fixed slots, all with display order 1; only the Fax slot uses the
                // Fax kind, and the cell number is filed under the Work location.
                foreach (var (subject, location, kind, displayOrder, phoneNumber) in new[] {
                    ("General", AddressPacketLocation.Home, PhoneAddressPacketKind.Normal, 1, Input.Contact?.Phone),
                    ("Mobile", AddressPacketLocation.Work, PhoneAddressPacketKind.Normal, 1, Input.Contact?.Cell),
                    ("Other", AddressPacketLocation.Billing, PhoneAddressPacketKind.Normal, 1, Input.Contact?.Other),
                    ("Fax", AddressPacketLocation.Billing, PhoneAddressPacketKind.Fax, 1, Input.Contact?.Fax),
                }) {
                    yield return new Frame<PhoneAddressPacket>() {
                        Original = {
                            Id = Frame.AggregateId(inputId, subject),
                            Kind = kind,
                            DisplayOrder = displayOrder,
                            Subject = subject,
                            Location = location,
                            PhoneNumber = phoneNumber ?? "",
                            Parent = PolymorphicIds.From(inputId, inputTable)
                        }
                    }.CreateIfValid();
                }
            }

            // Address
            if (Include_ContactPostalAddress.IsEnabled()) {
                // There is a single mailing slot, and its id uses PrefixId with the subject first,
                // unlike the AggregateId form used for emails and phones. The street line goes in
                // through WithStreets rather than as a property.
                foreach (var (subject, location, address, city, state, zip, country) in new[] {
                    ("Mailing", AddressPacketLocation.Home, Input.Contact?.Address?.Address, Input.Contact?.Address?.City, Input.Contact?.Address?.State, Input.Contact?.Address?.Zip, Input.Contact?.Address?.Country),
                }) {
                    yield return new Frame<PostalAddressPacket>() {
                        Original = {
                            Id = Frame.PrefixId(subject, inputId),
                            Location = location,
                            City = city ?? "",
                            Region = state ?? "",
                            PostalCode = zip ?? "",
                            Country = country ?? "",
                            Parent = PolymorphicIds.From(inputId, inputTable)
                        }
                    }.WithStreets(new[] { address }).CreateIfValid();
                }
            }

            if (Include_ContactNote.IsEnabled()) {
                // The note id puts "Notes" before the contact id, which is the reverse of the
                // order used for the email and phone ids.
                foreach (var (frameId, text) in new[] {
                    ("Notes", Input.Notes)
                }) {
                    yield return new Frame<NotePacket>() {
                        Original = {
                            Id = Frame.AggregateId(frameId, inputId),
                            Description = TextMember.FromText(text),
                            Parent = PolymorphicIds.From(inputId, inputTable),
                        }
                    }.CreateIfValid();
                }
            }

            if (Include_ContactCustomFieldValue.IsEnabled()) {
                // Each value id is unique per contact, but the definition id is built only from
                // the ContactPacket table and the definition name. As a result, every contact's
                // values point at the same Employer_Name and Job_Title definitions.
                foreach (var (definitionId, value) in new[] {
                    (CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldValuePacket.StringValue(companyName)),
                    (CustomFieldDefinitionPacketNames.Job_Title, CustomFieldValuePacket.StringValue(jobTitle))
                }) {
                    yield return new Frame<CustomFieldValuePacket>() {
                        Original = {
                            Id = Frame.AggregateId(inputId, definitionId),
                            Value = value,
                            Parent = PolymorphicIds.From(inputId, inputTable),
                            CustomFieldDefinition = {
                                Id = Frame.AggregateId(inputTable, definitionId)
                            }
                        }
                    }.CreateIfValid();
                }
            }
        }
    }

    /// <summary>
    /// Items come straight from the injected Cache with no filtering, and the token is not passed
    /// on here.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token) {
        return Cache;
    }
}
