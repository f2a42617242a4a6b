/*
 * Defines a serializable reference to a typed JSON item, plus two agents that send calendar
 * entries and calendar entry categories to the Lawmatics API. PolymorphicResult holds an id and a
 * JSON type, round-trips through JSON text via ToString and Parse, and uses that text as its
 * IHasId id. The calendar entry agent finds or creates an "Imported Event" event type before
 * running the base pipeline. It then upserts each entry as an event linked to that type. The
 * category agent reports AgentConcurrency.None and reuses an existing event type with a matching
 * name before falling back to an upsert.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

public record PolymorphicResult : DisplayRecord, IHasId<string>, IParsable<PolymorphicResult>
{
	public required string Item_Id { get; init; }
	public required JsonType Item_Type { get; init; }
	public static PolymorphicResult Create(JsonBase Input) =>
		Create(Input.Type, Input.Id);
	public static PolymorphicResult Create(JsonType Type, string Id)
	{
		// A Null type or a blank id is rejected, so every instance built here returns a non-null
		// item from GetItem.
		if (Type == JsonType.Null ||
			Id.IsBlank())
			throw new InvalidOperationException();
		return new()
		{
			Item_Id = Id,
			Item_Type = Type
		};
	}
	public JsonBase? GetItem()
	{
		JsonBase? result = null;
		// Returns null when the id is null or blank or the type is Null; deserialized instances
		// can hold such values because the init setters bypass Create.
		switch (Item_Id)
		{
			case not null when Item_Id.IsNotBlank():
				switch (Item_Type)
				{
					case not JsonType.Null:
						result = new JsonBase { Id = Item_Id, Type = Item_Type };
						break;
				}
				break;
		}
		return result;
	}
	/// <summary>
	/// The id is the whole JSON serialization, so two results with equal id and type share one
	/// IHasId id.
	/// </summary>
	string IHasId<string>.Id => this.ToString();
	public static PolymorphicResult Parse(string s) => Parse(s, null);
	public static PolymorphicResult Parse(string s, IFormatProvider? provider)
	{
		if (TryParse(s, provider, out var result))
			return result;
		throw new InvalidOperationException();
	}
	public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider,
		[MaybeNullWhen(false)] out PolymorphicResult result)
	{
		var success = default(bool);
		result = null;
		try
		{
			// Succeeds only when deserialization yields an object whose GetItem is non-null; any
			// exception is swallowed and reported as false.
			var item = StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<PolymorphicResult>(s);
			if (item is not null &&
				item.GetItem() is not null)
			{
				result = item;
				success = true;
			}
		}
		catch (Exception ex) { ex.Ignore(); }
		return success;
	}

	public string SerializeToString() =>
		StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize<PolymorphicResult>(this);

	public override string ToString() =>
		SerializeToString();
}
internal class CalendarEntryAgent : Agent<CalendarEntryPacket, Include_CalendarEntry, JsonBase>
{
	public required EventTypeApiCache EventTypes { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }
	protected EventTypeJson? ImportedEventType { get; private set; }
	protected override async IAsyncEnumerable<object> InvokeInternalAsync(
		[EnumeratorCancellation] CancellationToken Token)
	{
		var ImportedEventName = "Imported Event".AsText();
		var EventDuration = 60 /*minutes*/;
		// The found or created type is kept on the agent, so later invocations skip both the
		// lookup and the insert.
		if (ImportedEventType is null)
		{
			ImportedEventType = EventTypes.Values
				.Where(x => ImportedEventName.Equals(x.Attributes?.Name))
				.FirstOrDefault();
		}
		switch (ImportedEventType)
		{
			// With no matching type and no default client, ImportedEventType stays null and every
			// event is sent with a null Event_Type_Id.
			case null when this.ApiClients.DefaultClient is ApiClient _DefaultClient:
				var request = new EventTypeCommand
				{
					Name = ImportedEventName.Value /*required*/,
					Duration = EventDuration /*required*/,
				};
				ImportedEventType = await _DefaultClient.EventType.InsertItemAsync(
						request, Token: default).DefaultAwait();
				break;
		}
		await foreach (var item in base.InvokeInternalAsync(Token).DefaultAwait())
			yield return item;
	}
	protected override async Task<JsonBase> InjectItemAsync(Frame<CalendarEntryPacket> Input,
		ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		var now = DateTimeOffset.UtcNow;
		var Name = Input.Final.Subject_Computed();
		var Description = Input.Final.DescriptionAndLocation_Computed();
		var (StartDate, EndDate) = Input.Final.Date.GetRange(now);
		var EventType_Id = ImportedEventType?.Id;
		var request = new EventCommand
		{
			All_Day = Input.Final.Kind == CalendarEntryPacketKind.AllDay,
			Name = Name /*required*/,
			Description = Description,
			Start_Date = StartDate /*required*/,
			End_Date = EndDate /*required*/,
			Event_Type_Id = EventType_Id /*required*/,
		}.WithMeta(Input.Final, UserResults);
		// The upsert is keyed by the packet's stored result id.
		return await AgentContext.ApiClient.Event.UpsertItemAsync(
			Input.Result.Id, request, Token: default).DefaultAwait();
	}
}
internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategoryPacket, Include_CalendarEntryCategory, JsonBase>
{
	public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }
	protected override int Maximum_Concurrent_Groups() =>
		AgentConcurrency.None;
	protected override async Task<JsonBase> InjectItemAsync(Frame<CalendarEntryCategoryPacket> Input,
		ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		JsonBase? result = null;
		var Name = Input.Final.Subject_Computed();
		var request = new EventTypeCommand
		{
			Name = Name /*required*/,
			Duration = 60 /*required*/,
		}.WithMeta(Input.Final, UserResults);
		// result is still null here, so the name lookup runs exactly when the packet has no stored
		// result id; a match is returned as is, and the request is not sent.
		if (result is null && Input.Result.Id.IsBlank())
			result = await AgentContext.ApiClient.EventType.GetQuery()
				.Where(x => Name.AsText().Equals(x.Attributes?.Name)).FirstOrDefaultAsync().DefaultAwait();
		if (result is null)
			result = await AgentContext.ApiClient.EventType.UpsertItemAsync(Input.Result.Id,
				request, Token: default).DefaultAwait();
		return result;
	}
}
