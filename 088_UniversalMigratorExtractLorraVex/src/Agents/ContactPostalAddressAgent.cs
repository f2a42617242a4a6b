/*
 * Turns one legacy contact postal address row into at most one postal address packet, yielded only
 * when FlagOptions.IsEnabled accepts Include_ContactPostalAddress; otherwise the iterator ends
 * with no items. Address fields are copied across as they are, Type feeds both Subject and the
 * parsed Location, and Parent points at the owning contact. Streets and metadata are attached
 * last, just before Create builds the frame that is yielded.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.LorraVex;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Extract.LorraVex.Agents;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    //Platform ContactPostalAddress
    internal class ContactPostalAddressAgent: Agent<UniversalMigrator.Extract.LorraVex.Legacy.ContactPostalAddress, Include_Any>
    {
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.LorraVex.Legacy.ContactPostalAddress Input, QueryExtractorInputContext InputContext)
        {
            var Id = Input.Id;
            // Table tag that PolymorphicIds.From pairs with ContactId, so the parent id refers to
            // a contact packet.
            var packetType = UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket;
            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            { 
                Frame<PostalAddressPacket> ContactPostalAddressPacket;
                ContactPostalAddressPacket = new Frame<PostalAddressPacket>();
                ContactPostalAddressPacket.Original.Id = Id;
                //RawValue: Input.Type
                ContactPostalAddressPacket.Original.Subject = Input.Type;
                //RawValue: Input.Type
                //Converted
                ContactPostalAddressPacket.Original.Location = AddressPacketLocations.Parse(Input.Type);
                //RawValue: Input.IsDefault
                ContactPostalAddressPacket.Original.IsPrimary = Input.IsDefault;
                //RawValue: Input.Company
                ContactPostalAddressPacket.Original.AttentionTo = Input.Company;
                ContactPostalAddressPacket.Original.City = Input.City;
                ContactPostalAddressPacket.Original.Region = Input.Region;
                ContactPostalAddressPacket.Original.PostalCode = Input.PostalCode;
                ContactPostalAddressPacket.Original.County = Input.County;
                ContactPostalAddressPacket.Original.Country = Input.Country;
                ContactPostalAddressPacket.Original.Parent = PolymorphicIds.From(Input.ContactId, packetType);
                //RawValue: Input.ContactId
                //RawValue: packetType
                ContactPostalAddressPacket = AgentExtensions.WithMeta(ContactPostalAddressPacket.WithStreets([Input.Street1, Input.Street2]), Input).Create();
                yield return ContactPostalAddressPacket;
            }
            else
                yield break;
        }
    }
}
