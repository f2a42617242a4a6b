/*
 * Picks the communication-participant frames whose participant is a user, then accepts each one
 * after looking up its communication and its user. The filter keeps only rows whose
 * Participant.Type equals the user table name, after the base filter has run. The inject step then
 * does two lookups through StorageAccess.GetOrThrow before calling Accept. It mirrors the contact
 * agent, with Users in place of Contacts.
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
    internal class CommunicationParticipatingUserAgent
           : Agent
    <
        CommunicationParticipatingEntityPacket,
        Include_CommunicationParticipatingUser
    >
    {
        public required Map_Id_To_Result<CommunicationPacket, string> Communications { protected get; init; }
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

        protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationParticipatingEntityPacket>> DbSet)
        {
            // The name is computed before the query, so the expression holds just a string
            // comparison.
            string Table = MigrationDbContextTables.GetTableNameForPacket<UserPacket>();

            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x =>
                    x.Final.Participant.Type == Table
                );
        }

        protected override Task<string> InjectItemAsync(Frame<CommunicationParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // The lookup result is discarded, and the same Id selector is passed for both key
            // arguments.
            this.StorageAccess
                .GetOrThrow
                (
                    Input,
                    Communications,
                    x => x.Final.Communication.Id,
                    x => x.Final.Communication.Id
                );

            this.StorageAccess
                .GetOrThrow
                (
                    Input,
                    Users,
                    x => x.Final.Participant.Id,
                    x => x.Final.Participant.Id
                );

            // Nothing here awaits, so the result is wrapped in an already-completed task.
            return Task.FromResult(Accept(Input));
        }
    }
}
