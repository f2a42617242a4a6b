using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Common.FenviRex.Interfaces;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

/// <summary>
/// Task entries
/// </summary>
internal class
	TaskEntryAgent()
	: Agent< TaskEntryPacket,
		 long,
		 TaskEntryJson,
		 Include_TaskEntry >
{
	public required Map_Id_To_Result< UserPacket, long > Users { protected get; init; }

	public required CurrentUserApiCache CurrentUserCache { protected get; init; }

	public required UserApiCache_ByContactId UserApiCache { protected get; init; }


	protected override async Task< TaskEntryJson >
			InjectItemAsync( Frame< TaskEntryPacket > Input,
				ConcurrentInjectorAgent9Context Context )
	{
		TaskEntryJson? result = null;

		var api = ApiClients.DefaultClient;

		if( api is not null )
		{
			// since the migrating user is the one creating these, we will
			// automatically assign these to them where possible
			var currentUser = CurrentUserCache.Value;

			// A non-blank result id means the item was already injected, so nothing is sent again.
			if( currentUser is not null
				&& Input.Result.Id.IsBlank() )
			{
				var currentUserId = currentUser.Id;
				string? assignedByName = "<assigned-by-name>";

				var assigningMember =
					StorageAccess.GetIfPresentOrThrow(
						Input!,
						Users,
						ValueExpression: x => x.Final.Created.By.Id );

				// A creator with no mapped user leaves the placeholder name in place.
				if( assigningMember != default )
				{
					var assigningUser = UserApiCache.ByIds[ assigningMember ].FirstOrDefault();

					if( assigningUser is not null )
					{
						assignedByName = assigningUser.EmailAddress;
					}
				}


				string status =
					Input.Final.Stage == TaskEntryPacketStage.Complete
						? TaskEntryJsonStatus.Complete
						: TaskEntryJsonStatus.NotStarted;


				// ---
				// OK, if we have no due date, and we are 'complete', we should double think this.

				DateTimeOffset? dueDateT = Input.Final.Due.At;

				// A completed task with no due date takes its completion date as due date, so the
				// two match instead of the due date falling to the unknown minimum.
				if( dueDateT == null
					&& status == TaskEntryJsonStatus.Complete )
				{
					DateTimeOffset? cDate = dueDateT;
					
					if( cDate == null )
					{
						dueDateT = Input.Final.Completed.At;
					}
				} // if( dueDateT == null )


				// Incomplete tasks, and completed ones with no completion date, end up with the
				// unknown minimum as due date.
				if( dueDateT == null )
				{
					dueDateT = DateTimeOffsets.UnknownMin;
				}


				// Completed date falls back to the due date, so it is never null here, even for
				// tasks that are not complete.
				DateTimeOffset? completedDate = Input.Final.Completed.At ?? dueDateT;

				// ---

				
				var request = new TaskEntryRequest()
				{
					AssignedBy_Name = assignedByName,
					AssignedTo_Id = currentUserId,

					Name = Input.Final.Subject_Computed(),
					Description = Input.Final.Description_Computed(),

					DueTimestamp = dueDateT,
					CompletedTimestamp = completedDate,

					Status = status,
				};


				// When no client or current user is available, the method returns null without
				// creating anything.
				result = await api.TaskEntry
							.AddAsync( request )
							.DefaultAwait();
			} // if( currentUser is not null )


		} // if( api is not null )


		return ( result );
	} // InjectItemAsync()
} // class TaskEntryAgent
