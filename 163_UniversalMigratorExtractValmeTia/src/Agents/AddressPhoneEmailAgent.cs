/*
 * Turns each legacy contact-address link into an email packet, a phone packet, or nothing. It
 * looks up the address value and the address type's subject in two caches, parses location and
 * kind from that subject, and picks a target table from it. That table, checked against each
 * include option, decides which packets are yielded.
 */
using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class AddressPhoneEmailAgent
    : Agent<AddressPhoneEmailContact_Relate, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress
    {
        protected get;
        init;
    }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        protected get;
        init;
    }

    public required AddressPhoneEmail_TypeCache AddressPhoneEmail_TypeCache
    {
        protected get;
        init;
    }

    public required AddressPhoneEmailCache AddressPhoneEmailCache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        AddressPhoneEmailContact_Relate Input,
        QueryExtractorInputContext InputContext
    )
    {
        // With both options off there is nothing to emit, so the cache lookups are skipped.
        if (!Include_ContactEmailAddress.IsEnabled() && !Include_ContactPhoneNumber.IsEnabled())
            yield break;

        // Takes the first cached entry for the address; with no entry or a null value, generated
        // text stands in.
        var Value = AddressPhoneEmailCache.ByIds[Input.AddressId].FirstOrDefault()?.Value
            ?? Randomizer.Text();
        var Subject = AddressPhoneEmail_TypeCache.ByIds[Input.AddressTypeId]
                .FirstOrDefault()
                ?.Subject
            ?? Randomizer.Text();

        // Location and kind come from the same type subject, whichever packet is later emitted.
        var Location = AddressPacketLocations.Parse(Subject);
        var Kind = PhoneAddressPacketKinds.Parse(Subject);
        // The table defaults to phone and switches to email only when the subject contains
        // "email", as in a subject such as "Private email".
        var Table = MigrationDbContextTables.PhoneAddressPacket;

        if (Subject.AsText().Contains(["email"]))
            Table = MigrationDbContextTables.EmailAddressPacket;

        // The email and phone checks are independent, so a row can yield zero, one or both
        // packets.
        if (Include_ContactEmailAddress.Includes_Child(Table))
        {
            // The Id is built from all three parts of the link key, and the same Id is used for
            // the phone packet.
            var Data = new Frame<EmailAddressPacket>(
                new()
                {
                    Id = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2, Input.Id.Item3),
                    Subject = Subject,
                    Location = Location,
                    IsPrimary = Input.IsPrimary,
                    Value = Value,
                    Parent = PolymorphicIds.FromContact(Input.ContactId)
                }
            );

            yield return Data.Create();
        }

        if (Include_ContactPhoneNumber.Includes_Child(Table))
        {
            // The cached value becomes PhoneNumber here, and only this packet carries the parsed
            // Kind.
            var Data = new Frame<PhoneAddressPacket>(
                new()
                {
                    Id = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2, Input.Id.Item3),
                    Kind = Kind,
                    Subject = Subject,
                    Location = Location,
                    IsPrimary = Input.IsPrimary,
                    PhoneNumber = Value,
                    Parent = PolymorphicIds.FromContact(Input.ContactId)
                }
            );

            yield return Data.Create();
        }
    }
}
