/*
 * Links a matter to task entries that are already injected. For each link packet it takes the task
 * entry's and the matter's injected ids from the in-memory result maps and upserts the matter
 * field onto the task entry's instance. The action plan is narrowed to links whose related entity
 * type is the matter table, so other link kinds are not processed here.
 */
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Agents;
using System.Linq.Expressions;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.CenterBase.Agents;

using PacketType = TaskEntryRelatedEntityPacket;
using InMemory = UniversalMigrator.Storage.InMemory;

internal class TaskEntryRelatedMatterAgent : Agent<TaskEntryRelatedEntityPacket, string, Include_TaskEntryRelatedMatter>
{
    public required ActivityDefinitionApiCache Model { protected get; init; }
    public required InMemory.Map_Id_To_Result<TaskEntryPacket, string> TaskEntryResults { protected get; init; }
    public required InMemory.Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

    protected override async Task<string> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? Id = null;

        if (ApiClients.BestOrAny(Input) is ApiClient ApiClient
            && Model.ObjectDefinition_TypeId is { } TypeId)
        {
            var ParentId = StorageAccess
                .GetOrThrow(Input, TaskEntryResults, x => x.Final.TaskEntry.Id, x => x.Final.TaskEntry.Id);
            var MatterId = StorageAccess
                .GetOrThrow(Input, MatterResults, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);
            CommandBuilder Command = new CommandBuilder()
                .Add(Model.Field_MatterId, MatterId)
                .WithMeta(Model, Input);

            // The parent task entry's id is the upsert target, so the matter field lands on that
            // existing instance rather than a new one.
            Id = await ApiClient.ObjectInstances.UpsertAsync(TypeId, ParentId, Command).DefaultAwait();
        }

        return Id;
    }

    protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
    {
        DbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
        var x = Expression.Parameter(typeof(Frame<TaskEntryRelatedEntityPacket>));
        // Builds x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket as an
        // expression tree, so the query provider can translate it, and ANDs it with the base
        // filter through a second Where.
        var andMatterId = Expression.Lambda<Func<Frame<TaskEntryRelatedEntityPacket>, bool>>(
            Expression.Equal(Expression.Property(Expression.Property(Expression.Property(x, nameof(Frame<TaskEntryRelatedEntityPacket>.Final)), nameof(TaskEntryRelatedEntityPacket.RelatedTo)), nameof(PolymorphicId.Type)), Expression.Property(null, typeof(MigrationDbContextTables), nameof(MigrationDbContextTables.MatterPacket))),
            x);
        return DbSet.Where(andMatterId);
    }
}
