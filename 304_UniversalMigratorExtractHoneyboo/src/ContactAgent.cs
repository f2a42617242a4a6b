/*
 * Converts each cached contact record into a person contact plus child packets: a phone number, an
 * email address, a note, a website and four social profiles. Each of these is behind its own
 * include switch. Every child packet sets Parent to the contact id tagged with the contact table,
 * which ties it back to the person packet. Packets come out as an async stream in a fixed order:
 * contact, phone, email, note, web, then social. A child packet's id is either the bare contact id
 * or an aggregate built from it and other values.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents;

/// <inheritdoc/>
internal class ContactAgent : Agent<ContactJson, Include_Any>
{
    /// <summary>
    /// Each switch is checked on its own, so child packets can still be yielded when
    /// Include_Contact is off.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
    public required ContactApiCache Cache { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing record id falls back to Resources.UnknownValue, so all records without an id
        // share one contact id and the same child ids.
        var ContactId = Input.Id ?? Resources.UnknownValue;
        // This table tag is reused in every Parent reference below.
        var ContactParentReference = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            var Model = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Kind = ContactPacketKind.Person,
                    FirstName = Input.First_Name ?? Resources.UnknownValue,
                    LastName = Input.Last_Name ?? Resources.UnknownValue,
                    Title = Input.Job_Title ?? Resources.UnknownValue,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            };

            yield return Model.Create();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Uses the bare contact id as its id, as the email packet does. Kind and Location are
            // fixed, whatever the input holds.
            var Model = new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Kind = PhoneAddressPacketKind.Phone,
                    Location = AddressPacketLocation.Work,
                    PhoneNumber = Input.Phone_Number ?? Resources.UnknownValue,
                    Parent = PolymorphicIds.From(ContactId, ContactParentReference),
                },
            };

            yield return Model.CreateIfValid();
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // IsPrimary is always true because each record yields at most one email packet.
            var Model = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Location = AddressPacketLocation.Work,
                    IsPrimary = true,
                    Value = Input.Email ?? Resources.UnknownValue,
                    Parent = PolymorphicIds.From(ContactId, ContactParentReference),
                },
            };

            yield return Model.CreateIfValid();
        }

        if (Include_ContactNote.IsEnabled())
        {
            // Unlike the phone and email packets, the note and web packets take an aggregate of
            // the contact id and the contact table name as their id, not the bare id.
            var Model = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ContactId, MigrationDbContextTables.ContactPacket),
                    Description =
                    {
                        Text = Input.Notes ?? Resources.UnknownValue,
                    },
                    Parent = PolymorphicIds.From(ContactId, ContactParentReference),
                },
            };

            yield return Model.CreateIfValid();
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            var Model = new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ContactId, MigrationDbContextTables.ContactPacket),
                    Location = AddressPacketLocation.Work,
                    Value = Input.Website_Url ?? Resources.UnknownValue,
                    Parent = PolymorphicIds.From(ContactId, ContactParentReference),
                },
            };

            yield return Model.CreateIfValid();
        }

        if (Include_ContactSocialAddress.IsEnabled())
        {
            (string Alias, string Username, string Platform)[] Items =
            [
                ("Instagram", Input.Instagram ?? Resources.UnknownValue, SocialAddressPacketPlatforms.Instagram),
                ("X", Input.Twitter ?? Resources.UnknownValue, SocialAddressPacketPlatforms.X),
                ("LinkedIn Business", Input.LinkedIn_Business ?? Resources.UnknownValue, SocialAddressPacketPlatforms.LinkedIn),
                ("LinkedIn Personal", Input.LinkedIn_Personal ?? Resources.UnknownValue, SocialAddressPacketPlatforms.LinkedIn),
            ];

            foreach (var (Alias, Username, Platform) in Items)
            {
                var Model = new Frame<SocialAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Platform, Alias),
                        Alias = Username,
                        Platform = Platform,
                        Parent = PolymorphicIds.From(ContactId, ContactParentReference),
                    },
                };

                // Yields once for each array entry, so each contact gives up to four social
                // packets.
                yield return Model.CreateIfValid();
            }
        }
    }

    /// <inheritdoc/>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token) => Cache;
}
