/*
 * Removes matter participants that are contacts from the target system. It filters the plan down
 * to contact participants, then deletes each relationship record by id.
 */
using System.Linq.Expressions;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingEntityPacket, long, Include_MatterParticipatingContact>
{
    /// <summary>
    /// Keeps only frames whose final participant type is a contact packet, so user participants are
    /// excluded from this agent's plan.
    /// </summary>
    protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where((x) => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);

    /// <summary>
    /// Deletes the relationship with the given id without caching, converts the reply to JSON or an
    /// exception, and discards the result.
    /// </summary>
    protected override async Task DeleteItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, long Id)
        => (await ApiClient.Relationships.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
}
