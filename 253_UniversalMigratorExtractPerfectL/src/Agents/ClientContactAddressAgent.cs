/*
 * Expands one client contact address row into up to three kinds of packets: a postal address, a
 * work phone number and a work email address. Each kind is gated by its own include switch. The
 * contact id is derived from the row's client code, and every packet is parented to that contact.
 * The postal packet's id combines the contact id with the row id. The phone and email ids extend
 * that address id with a suffix, keeping all of them deterministic for the same input row.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class ClientContactAddressAgent
    : Agent<ClientContactAddress, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress
    {
        protected get;
        init;
    }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        protected get;
        init;
    }

    public required Include_ContactEmailAddress Include_ContactEmailAddress
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientContactAddress Input, QueryExtractorInputContext InputContext)
    {
        // Derive the contact id from the client code.
        string contactId = Agent<ClientContactAddress, Include_Any>.GetClientContactId(Input.ClientCode);
        // Keyed by the owning contact plus the address Id, so each address gets a
        // distinct packet while remaining deterministic and traceable.
        string addressId = Frame.AggregateId(contactId, Input.Id);
        if (Include_ContactPostalAddress.IsEnabled())
        {
            // AttentionTo is this contact's "Attention to" name; fall back to the
            // "Bill to" line only when no attention-to name is recorded.
            string? attentionTo = new[]
            {
                Input.Address1_AttentionTo,
                Input.Address1_BillTo,
            }.WhereIsNotBlank().Coalesce();
            // WithStreets receives all four address lines in order, so the street lines keep their
            // source sequence on the postal packet.
            var result = new Frame<PostalAddressPacket>()
            {
                Original =
                {
                    Id = addressId,
                    AttentionTo = attentionTo,
                    City = Input.Address1_City,
                    Region = Input.Address1_Region,
                    PostalCode = Input.Address1_PostalCode,
                    Country = Input.Address1_Country,
                    Parent = PolymorphicIds.FromContact(contactId),
                }
            }.WithStreets(
            [
                Input.Address1_Line1,
                Input.Address1_Line2,
                Input.Address1_Line3,
                Input.Address1_Line4,
            ]);
            yield return result.CreateIfValid()!;
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // The address carries only a work phone field.
            var phoneFields = new (string Suffix, string? Value, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int Order)[]
            {
                (WellKnownCommsKinds.Work, Input.Phone_Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
            };
            // The loop runs once for the single work phone entry. Another row in phoneFields would
            // produce another packet with its own suffix, kind and display order.
            foreach (var (suffix, value, location, kind, order) in phoneFields)
            {
                var result = new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(addressId, suffix),
                        Kind = kind,
                        DisplayOrder = order,
                        Location = location,
                        PhoneNumber = value,
                        Parent = PolymorphicIds.FromContact(contactId),
                    }
                };
                // The packet is yielded even when Phone_Work holds no value; only CreateIfValid
                // decides what comes out.
                yield return result.CreateIfValid()!;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // The address carries only a single work email.
            var emailFields = new (string Suffix, string? Value, AddressPacketLocation Location, int Order)[]
            {
                (WellKnownCommsKinds.Work, Input.Email_Work, AddressPacketLocation.Work, 1),
            };
            // Mirrors the phone loop, without a kind field, since email packets carry only
            // location and display order.
            foreach (var (suffix, value, location, order) in emailFields)
            {
                var result = new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(addressId, suffix),
                        DisplayOrder = order,
                        Location = location,
                        Value = value,
                        Parent = PolymorphicIds.FromContact(contactId),
                    }
                };
                yield return result.CreateIfValid()!;
            }
        }
    }
}
