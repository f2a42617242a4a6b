/*
 * Picks the communication-participant frames whose participant is a contact, then accepts each one
 * after looking up its communication and its contact. The filter narrows the base query to rows
 * whose participant type is the contact table name. The inject step runs two
 * StorageAccess.GetOrThrow lookups, communication first, before calling Accept. The user agent
 * follows the same steps, so each row goes to the agent that matches its participant type.
 */
using System.Collections.Concurrent;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    internal class CommunicationParticipatingContactAgent
           : Agent
    <
        CommunicationParticipatingEntityPacket,
        Include_CommunicationParticipatingContact
    >
    {
        /// <summary>
        /// Both maps are required init-only properties, so every instance must be created with them
        /// set.
        /// </summary>
        public required Map_Id_To_Result<CommunicationPacket, string> Communications { protected get; init; }
        public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

        protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationParticipatingEntityPacket>> DbSet)
        {
            // The name is worked out once, so the query predicate only compares against a plain
            // string.
            string Table = MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();

            // The base filter runs first; a row whose Participant.Type holds the user table name
            // is dropped here.
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x =>
                    x.Final.Participant.Type == Table
                );
        }

        protected override Task<string> InjectItemAsync(Frame<CommunicationParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            this.StorageAccess
                .GetOrThrow
                (
                    Input,
                    Communications,
                    x => x.Final.Communication.Id,
                    x => x.Final.Communication.Id
                );

            // The contact lookup is reached only after the communication lookup has returned;
            // neither result is kept.
            this.StorageAccess
                .GetOrThrow
                (
                    Input,
                    Contacts,
                    x => x.Final.Participant.Id,
                    x => x.Final.Participant.Id
                );

            return Task.FromResult(Accept(Input));
        }
    }
}
