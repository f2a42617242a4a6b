using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

/// <summary>
/// Task entries
/// </summary>
/// <remarks>
/// Note that this agent UPDATES an existing task entry (hence the generic data values);
/// the minor voodoo here takes advantage of the fact that the actual class (and
/// packets) for TaskEntryAssignedToGroup/User (/other) are the same; we
/// just assign a different role for each.
/// 
/// In order to do this correctly though, this guy NEEDS to run after the other one.
/// </remarks>
internal class
	TaskEntryAssignedToUserAgent()
	: Agent< TaskEntryAssignedToEntityPacket,
		 long,
		 TaskEntryJson,
		 Include_TaskEntryAssignedToUser >
{
	public required Map_Id_To_Result< TaskEntryPacket, long > TaskEntries { protected get; init; }

	public required Map_Id_To_Result< UserPacket, long > Users { protected get; init; }

	public required UserApiCache_ByContactId Participants { protected get; init; }


	protected override async Task< TaskEntryJson >
			InjectItemAsync( Frame< TaskEntryAssignedToEntityPacket > Input,
				ConcurrentInjectorAgent9Context Context )
	{
		TaskEntryJson? result = null;

		var api = ApiClients.DefaultClient;

		if( api is not null )
		{
			// Only items with a blank result id are sent, so a rerun does not repeat the update.
			if( Input.Result.Id.IsBlank() )
			{
				// Both lookups throw when the task or user has no mapping, so this must run after
				// the task entries and users are injected.
				long taskEntryId = StorageAccess.GetOrThrow(
								Input,
								TaskEntries,
								ValueExpression: x => x.Final.TaskEntry.Id );

				long userId = StorageAccess.GetOrThrow(
								Input,
								Users,
								ValueExpression: x => x.Final.AssignedTo.Id );


				// get the assigned to API-side ID; this should already be pre-warmed...
				StorageAccess.AssertIfInvalid(
					Input,
					x => x.Final.AssignedTo.Type,
					[ MigrationDbContextTables.UserPacket ] );

				// The mapped user id is turned into the service-side participant id; a missing
				// participant throws below instead of clearing the assignee.
				var x = Participants.ByIds[ userId ].FirstOrDefault()?.Id; // assertion check (above) should prevent 'default' here

				if( x == null )
				{
					throw new InvalidOperationException( "Assigned to participant not found" );
				}


				// Only the assignee is set on the update; the other task fields are left out of
				// the request.
				var request = new TaskEntryRequest()
				{
					AssignedTo_Id = x
				};


				result = await api.TaskEntry
							.UpdateAsync( taskEntryId, request )
							.DefaultAwait();
			} // if( Input.Result.Id.IsBlank() )


		} // if( api is not null )


		return ( result );
	} // InjectItemAsync()
} // class TaskEntryAssignedToUserAgent
