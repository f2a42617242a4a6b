/*
 * Builds client contact records from cached matters. GetItemsAsync supplies one matter per entry
 * of the cache, and ConvertItemAsync maps it to up to four outputs, each gated by its own include
 * switch: the contact itself, a work postal address, an email address and a phone number. All four
 * use the client code as their Id. The three address records name their parent through a
 * polymorphic id built from that same code and the contact packet table, so they attach to the
 * contact emitted for that client.
 */
#pragma warning disable
namespace UniversalMigrator.Extract.AbacusAccounting.Agents
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.Linq;
    using global::System.Linq.Expressions;
    using global::System.Runtime.CompilerServices;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::UniversalMigrator;
    using global::UniversalMigrator.Agents;
    using global::UniversalMigrator.Common;
    using global::UniversalMigrator.Data;
    using global::UniversalMigrator.Data.Models;
    using global::UniversalMigrator.Data.Tables;
    using global::UniversalMigrator.Extract;
    using global::UniversalMigrator.Extract.AbacusAccounting;
    using global::UniversalMigrator.Extract.AbacusAccounting.Legacy;
    using global::UniversalMigrator.Storage;
    
    internal class ContactAgent
        : Agent<Matter, Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }
        
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        
        /// <summary>
        /// Read only by GetItemsAsync; the number of ByIds entries decides how many matters are
        /// converted.
        /// </summary>
        public required MatterCache_ByClientCode Cache { protected get; init; }
        
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
        {
            var ClientCode = Input.ClientCode;
            // Every child record below links back to the contact through this table combined with
            // the client code.
            var ParentTable = MigrationDbContextTables.ContactPacket;
            
            if (Include_Contact.IsEnabled())
            {
                // The contact is always an organization, with the client code as both its Id and
                // reference code and the company name as its full name. It uses Create, while the
                // three address records use CreateIfValid.
                var Output = new ContactPacket_Frame
                {
                    Original = new()
                    {
                        Id = ClientCode,
                        Kind = ContactPacketKind.Organization,
                        ReferenceCode = Input.ClientCode,
                        FullName = Input.CompanyName
                    }
                }.Create();
                yield return Output;
            }
            
            if (Include_ContactPostalAddress.IsEnabled())
            {
                // The three address lines go to WithStreets in this order; city, region, postal
                // code and country map one to one from the matter.
                var Output = new PostalAddressPacket_Frame
                {
                    Original = new()
                    {
                        Id = ClientCode,
                        DisplayOrder = 0,
                        Location = AddressPacketLocation.Work,
                        City = Input.AddressCity,
                        Region = Input.AddressRegion,
                        PostalCode = Input.AddressPostalCode,
                        Country = Input.AddressCountry,
                        Parent = PolymorphicIds.From(ClientCode, ParentTable)
                    }
                }.WithStreets(new[]
                {
                    Input.AddressLine1,
                    Input.AddressLine2,
                    Input.AddressLine3,
                }).CreateIfValid();
                yield return Output;
            }
            
            if (Include_ContactEmailAddress.IsEnabled())
            {
                var Output = new EmailAddressPacket_Frame
                {
                    Original = new()
                    {
                        Id = ClientCode,
                        DisplayOrder = 0,
                        Location = AddressPacketLocation.Work,
                        Value = Input.EmailAddress,
                        Parent = PolymorphicIds.From(ClientCode, ParentTable)
                    }
                }.CreateIfValid();
                yield return Output;
            }
            
            if (Include_ContactPhoneNumber.IsEnabled())
            {
                // Only Phone1 is carried over, tagged as a work number.
                var Output = new PhoneAddressPacket_Frame
                {
                    Original = new()
                    {
                        Id = ClientCode,
                        Kind = PhoneAddressPacketKind.Work,
                        DisplayOrder = 0,
                        Location = AddressPacketLocation.Work,
                        PhoneNumber = Input.Phone1,
                        Parent = PolymorphicIds.From(ClientCode, ParentTable)
                    }
                }.CreateIfValid();
                yield return Output;
            }
        }
        
        protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
        {
            // Keeps the last matter of each ByIds entry, so an entry holding three matters yields
            // one contact built from the third. Each entry must be non-empty, since Last throws on
            // an empty sequence.
            return this.Cache.ByIds.Select(x => x.Last()).ToAsyncEnumerable();
        }
    }
}
