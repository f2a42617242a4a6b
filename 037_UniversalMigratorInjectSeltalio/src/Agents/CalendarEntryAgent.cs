/*
 * Sends a calendar entry to the target as an event, using an API client picked for the input
 * frame; with no client, nothing is sent and null comes back. The creating and updating users and
 * the entry's linked category are turned into target ids through the injected result maps, so
 * those records must already have results there. The built command is upserted under the frame's
 * result id.
 */
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Storage.FrameExceptions;

namespace UniversalMigrator.Inject.Seltalio.Agents;

class CalendarEntryAgent : Agent<CalendarEntryPacket, EventJson, Include_CalendarEntry>
{

	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<CalendarEntryCategoryPacket, string> Categories { protected get; init; }
	public required Map_CalendarEntryId_To_CalendarEntryCategoryId CalendarEntries_By_Related_CalendarEntryCategories { protected get; init; }
	protected override async Task<EventJson?> InjectItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		EventJson? z = null;
		ApiClient? ApiClient = ApiClients.BestOrAny(Input);
		if (ApiClient != null)
		{
			string? CreatedUser = StorageAccess.GetIfPresentOrThrow<CalendarEntryPacket, UserPacket, string>(Input, Users, x => x.Final.Created.By.Id, x => x.Final.Created.By.Id);
			string? UpdatedUser = StorageAccess.GetIfPresentOrThrow<CalendarEntryPacket, UserPacket, string>(Input, Users, x => x.Final.Updated.By.Id, x => x.Final.Updated.By.Id);
			string? CategoryId = null;
			// Only the first linked category is used, because the loop breaks after one item.
			foreach (string i in CalendarEntries_By_Related_CalendarEntryCategories.Key_To_Values[Input.Id])
			{
				CategoryId = Categories.Id_To_Value.GetOrThrow(i, MissingCalendarEntryCategory);
				break;
			}
			// The creator wins, else the updater is used: a blank creator with updater "u7" gives
			// "u7", and both blank gives null.
			string? OwnerId = new[] { CreatedUser, UpdatedUser }.WhereIsNotBlank().FirstOrDefault();
			// One captured instant feeds both GetFrom and GetTill, so start and end share the same
			// reference time.
			DateTimeOffset Now = DateTimeOffset.UtcNow;
			EventCommand Command = new()
			{
				OwnerId = OwnerId,
				Subject = Input.Final.Subject_Computed(),
				Description = Input.Final.Description_Computed(),
				Location = Input.Final.Location,
				seltalio_pm__Event_Type__c = CategoryId,
				IsPrivate = Input.Final.IsPrivate,
				StartDateTime = Input.Final.Date.GetFrom(Now),
				EndDateTime = Input.Final.Date.GetTill(Now),
			};
			z = await ApiClient.Event.UpsertDynamicAsync(Input.Result.Id, Command).DefaultAwait();
		}
		return z;
	}
}
