/*
 * Injects web-address packets whose parent is a contact: the action-plan filter keeps only those
 * rows, and each remaining row is inserted under the contact id taken from the Contacts map.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using System.Text.Json;
using System.Text.Json.Serialization;

using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Connectivity.Dordelio;


namespace UniversalMigrator.Inject.Dordelio.Agents
{
    class ContactWebAddressAgent
        : Agent<WebAddressPacket, Include_ContactWebAddress>
    {
        /// <summary>
        /// Gives the stored string result for a parent contact packet, used as the contact id in
        /// the insert route.
        /// </summary>
        public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

        protected override async Task<object> InjectItemAsync(Frame<WebAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // Without a default client nothing is sent and null is returned.
            if (ApiClients.DefaultClient is { } client)
            {
                var Contact_Id = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);

                // Label joins subject and location with a space, skipping blank parts; subject
                // "Home" with a blank location gives "Home".
                var contactWebAddressCommand = new ContactWebAddressCommand()
                {
                    Label = string.Join(" ", new [] { Input.Final.Subject, $"{Input.Final.Location}"}.WhereIsNotBlank()),
                    Value = Input.Final.Value
                }.WithMeta(Input);

                return await client.ContactWebAddresses(Contact_Id).InsertAsync(contactWebAddressCommand).DefaultAwait();
            }

            return null;
        }

        protected override IQueryable<Frame<WebAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<WebAddressPacket>> DbSet)
        {
            var result = base.ActionPlanBuilder_ApplyFilter(DbSet);

            // Narrows the base filter to rows whose parent is a contact packet.
            return result.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
        }
    }
}
