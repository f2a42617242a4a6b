/*
 * Builds a calendar-entry create-or-update request from a migrated packet and sends it through the
 * API client, returning the remote result. The creator's user id is looked up in the shared Users
 * result map. If there is no mapping, it falls back to the default API client's user. The request
 * is sent inside the shared HTTP concurrency wrapper.
 */
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class CalendarEntryAgent
	: Agent<CalendarEntryPacket, Include_CalendarEntry, JsonBase<long>>
{
	public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

	protected override async Task<JsonBase<long>> InjectItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
	{
		// A missing creator mapping yields null rather than an error, so the next branch assigns
		// the default client's user instead, or the default value when that client is absent.
		long? UserId = StorageAccess.GetIfPresentOrThrow(Input, Users,
			x => x.Final.Created.By.Id);
		if (UserId is null)
			UserId = ApiClients.ByClient.GetValueOrDefault(ApiClients.DefaultClient)?.Id ?? default;
		// A single instant is captured so that the start and the end are both derived from the
		// same reference time.
		var Today = DateTimeOffset.UtcNow;
		var AllDay = Input.Final.Kind == CalendarEntryPacketKind.AllDay;
		// The combined description and location text is shortened by EllipsizeLeft so that it is
		// no longer than 8000 characters.
		string
			Subject = Input.Final.Subject_Computed(),
			Description = Input.Final.DescriptionAndLocation_Computed().EllipsizeLeft(8000);
		CalendarEntryCommand
			Request = new CalendarEntryCommand
			{
				All_Day = AllDay,
				Name = Subject,
				Description = Description,
				Private = Input.Final.IsPrivate,
				Start = Input.Final.Date.GetFrom(Today),
				End = Input.Final.Date.GetTill(Today),
				Staff = [
					new IdCommand
					{
						Id = UserId,
					}
				],
			}.WithMeta(Context.Logger, Input.Final, Users);
		// Input.Result.Id is passed to the upsert, so the call is tied to this frame's stored
		// result rather than always inserting a new entry.
		var Output = await Concurrent_Http_Requests.InvokeAsync(() =>
			ApiClient.CalendarEntry.UpsertAsync(Input.Result.Id, Request)
		).DefaultAwait();

		return Output;
	}
}
