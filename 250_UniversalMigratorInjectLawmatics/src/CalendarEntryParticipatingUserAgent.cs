/*
 * Adds a user to a calendar event that already exists. The action plan keeps only participation
 * frames whose participant is a user packet. The event and user ids are resolved through the
 * CalendarEntries and Users maps. The event is then updated with a user id list, and the API's
 * updated event is returned as the frame's result.
 */
using Lawmatics.Connectivity;
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics.Endpoints.Event;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Enums;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

using MyAgent = Agent<CalendarEntryParticipatingEntityPacket, Include_CalendarEntryParticipatingUser, Connectivity.Lawmatics.JsonBase>;

class CalendarEntryParticipatingUserAgent : MyAgent
{
    public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    protected override async Task<Connectivity.Lawmatics.JsonBase> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        var CalendarEntryId = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);
		// Unlike the contact agent, this is a plain string lookup, so there is no participant type
		// to choose.
		var UserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);

		var EventCommand = new Connectivity.Lawmatics.EventCommand
        {
			User_Ids = new[] { UserId }.WhereIsNotBlank().ToImmutableList(),
        };

        var ResultEvent = await AgentContext.ApiClient.Event.UpdateItemAsync(CalendarEntryId!, EventCommand).DefaultAwait();

		return ResultEvent;
	}

    protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
	{
        var Filtered = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // This mirrors the contact agent's filter, so only frames with a user participant reach
        // InjectItemAsync here.
        return Filtered.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
    }
}
