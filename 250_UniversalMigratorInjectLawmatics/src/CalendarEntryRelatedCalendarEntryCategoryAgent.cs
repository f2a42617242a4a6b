/*
 * Sets the category of calendar entries already created in Lawmatics by updating each event's
 * event type. InjectItemAsync turns the packet's category id and participant id into target ids
 * through the two result maps, then sends an event update carrying only the event type id.
 * ActionPlanBuilder_ApplyFilter limits the frames processed to those whose participant is a
 * calendar entry.
 */
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Connectivity.Lawmatics.Models;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class CalendarEntryRelatedCalendarEntryCategoryAgent
    : Agent<CalendarEntryCategoryParticipatingEntityPacket, Include_CalendarEntryCategoryParticipatingCalendarEntry,
        JsonBase>
{
    #region --Public--

    /// <summary>
    /// Result map from source calendar entry ids to target event ids; the participant id of every
    /// processed frame is looked up here.
    /// </summary>
    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

    /// <summary>
    /// Result map from source category ids to target event type ids; like CalendarEntries it is
    /// required and init-only, so both maps are fixed when the agent is created.
    /// </summary>
    public required Map_Id_To_Result<CalendarEntryCategoryPacket, string> CalendarEntryCategories
    {
        protected get;
        init;
    }

    protected override async Task<JsonBase> InjectItemAsync(Frame<CalendarEntryCategoryParticipatingEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // The participant id is looked up as an event because the filter below admits only frames
        // whose participant type is a calendar entry.
        var event_type_id = StorageAccess.GetOrThrow(Input, CalendarEntryCategories,
            x => x.Final.CalendarEntryCategory.Id);
        var event_id = StorageAccess.GetOrThrow(Input, CalendarEntries,
            x => x.Final.Participant.Id);

        // Only Event_Type_Id is set; every other EventCommand property keeps its default in the
        // request.
        var request = new EventCommand
        {
            Event_Type_Id = event_type_id,
        };

        var item = await AgentContext.ApiClient.Event.UpdateItemAsync(event_id, request)
            .DefaultAwait();
        return item;
    }

    protected override IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>>
        ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> DbSet)
    {
        var db_set = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Builds x => x.Final.Participant.Type == MigrationDbContextTables.CalendarEntryPacket as
        // an expression tree on top of the base filter, with the right side read as a static
        // property. The random suffix only changes the lambda parameter's name.
        var x = Expression.Parameter(typeof(Frame<CalendarEntryCategoryParticipatingEntityPacket>),
            $"x_{Random.Shared.Next()}");

        return db_set.Where(
            Expression.Lambda<Func<Frame<CalendarEntryCategoryParticipatingEntityPacket>, bool>>(
                Expression.Equal(
                    Expression.Property(
                        Expression.Property(
                            Expression.Property(
                                x,
                                nameof(Frame<CalendarEntryCategoryParticipatingEntityPacket>.Final)),
                            nameof(CalendarEntryCategoryParticipatingEntityPacket.Participant)),
                        nameof(PolymorphicId.Type)),
                    Expression.Property(null, typeof(MigrationDbContextTables),
                        nameof(MigrationDbContextTables.CalendarEntryPacket))),
                x));
    }

    #endregion
}
