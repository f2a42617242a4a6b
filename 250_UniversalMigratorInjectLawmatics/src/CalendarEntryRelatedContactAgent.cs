/*
 * Links calendar entries already created in Lawmatics to the contacts they relate to by updating
 * each event with an eventable id and type. InjectItemAsync resolves the event id through
 * CalendarEntries, and it gets the contact's target id and type through
 * AgentHelpers.GetContactJsonType and the Contacts map. ActionPlanBuilder_ApplyFilter restricts
 * the frames processed to those whose RelatedTo points at a contact.
 */
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Connectivity.Lawmatics.Models;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class CalendarEntryRelatedContactAgent
    : Agent<CalendarEntryRelatedEntityPacket, Include_CalendarEntryRelatedContact, JsonBase>
{
    #region --Public--

    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

    /// <summary>
    /// Unlike CalendarEntries, contact results are PolymorphicResult values, which
    /// GetContactJsonType reads to produce both the eventable id and its type.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> Contacts { protected get; init; }

    protected override async Task<JsonBase> InjectItemAsync(Frame<CalendarEntryRelatedEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // The event comes from Final.CalendarEntry here, while the contact comes from
        // Final.RelatedTo.
        var event_id = StorageAccess.GetOrThrow(Input, CalendarEntries,
            x => x.Final.CalendarEntry.Id);

        // The tuple gives the contact's target id and its matching type string, and both go into
        // the same update.
        var (eventable_id, eventable_type) = AgentHelpers
            .GetContactJsonType(StorageAccess, Input, x => x.Final.RelatedTo.Id, Contacts);

        // Only the two eventable fields are set; every other EventCommand property keeps its
        // default in the request.
        var request = new EventCommand
        {
            Eventable_Id = eventable_id,

            Eventable_Type = eventable_type,
        };

        var item = await AgentContext.ApiClient.Event.UpdateItemAsync(event_id, request)
            .DefaultAwait();
        return item;
    }

    protected override IQueryable<Frame<CalendarEntryRelatedEntityPacket>>
        ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
    {
        var db_set = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Same predicate shape as the category agent: x => x.Final.RelatedTo.Type ==
        // MigrationDbContextTables.ContactPacket, so frames whose RelatedTo has any other type are
        // not processed here.
        var x = Expression.Parameter(typeof(Frame<CalendarEntryRelatedEntityPacket>),
            $"x_{Random.Shared.Next()}");

        return db_set.Where(
            Expression.Lambda<Func<Frame<CalendarEntryRelatedEntityPacket>, bool>>(
                Expression.Equal(
                    Expression.Property(
                        Expression.Property(
                            Expression.Property(
                                x,
                                nameof(Frame<CalendarEntryRelatedEntityPacket>.Final)),
                            nameof(CalendarEntryRelatedEntityPacket.RelatedTo)),
                        nameof(PolymorphicId.Type)),
                    Expression.Property(null, typeof(MigrationDbContextTables),
                        nameof(MigrationDbContextTables.ContactPacket))),
                x));
    }

    #endregion
}
