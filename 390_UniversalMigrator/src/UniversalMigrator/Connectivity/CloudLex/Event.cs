/*
 * Describes event records from the CloudLex API and fetches them by time window. EventJson maps
 * one event, with its Unix-second timestamps turned into DateTimeOffset values by a converter.
 * EventEndpoint.GetPageAsync pages through every event in a Min–Max window by raising the offset.
 * GetQueryAsync hands that method to a ConcurrentDateRangeWalker covering UnixEpoch to MaxDate,
 * with GetNext adding one year.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record EventJson : JsonRecord, IHasId<long>
{
	public required long Event_Id { get; init; }

	/// <summary>
	/// The explicit interface member exposes Event_Id as the IHasId key without adding a second
	/// public Id property.
	/// </summary>
	long IHasId<long>.Id => this.Event_Id;

	public string? Event_Name { get; init; }

	public string? Location { get; init; }

	public long? All_Day { get; init; }

	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Start { get; init; }

	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? End { get; init; }

	public long? Is_Deleted { get; init; }

	public long? DeletedBy { get; init; }

	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? DeletedDate { get; init; }

	public string? Description { get; init; }

	public string? Description_PlainText { get; init; }

	public long? Label_Id { get; init; }

	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Last_Modified { get; init; }

	public MatterRefJson? Matter { get; init; }

	/// <summary>
	/// Null means the property was absent from the JSON, which is not the same as an empty array.
	/// </summary>
	public ImmutableArray<EventJsonAssociatedParty>? Associated_Parties { get; init; }

	public ImmutableArray<UserRefJson>? Assigned_To { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.
			GetDebuggerDisplayBuilder(Builder).
			Id.Add(this.Event_Id).
			Data.Add(this.Event_Name);
}

public record EventJsonAssociatedParty : JsonRecord<long>
{
	/// <summary>
	/// The API's associated_party_id field is bound to the inherited Id.
	/// </summary>
	[JsonPropertyName("associated_party_id")]
	public override required long Id { get; init; }

	public long? Associated_Party_Contact_Id { get; init; }
}

public class EventEndpoint : Endpoint<EventJson>
{
	public async Task<ImmutableArray<EventJson>?> GetPageAsync(
		DateTimeOffset Min,
		DateTimeOffset Max,
		CancellationToken Token = default
	)
	{
		// Both bounds are raised to at least one second after the epoch, so the filters never get
		// 0 or a negative value. For example, the walker's first range starts at UnixEpoch, so
		// this sends "1".
		var MinAllowed = DateTimeOffset.
			UnixEpoch.
			AddSeconds(1d);

		if (Min < MinAllowed)
			Min = MinAllowed;

		if (Max < MinAllowed)
			Max = MinAllowed;

		// Example: 2020-01-01T00:00:00Z becomes "1577836800". The same value feeds both the
		// min-range and start filters.
		var MinString = $"{Min.ToUnixTimeSeconds()}";
		var MaxString = $"{Max.ToUnixTimeSeconds()}";

		// Each request asks for at most 1000 events; the offset advances until a request
		// returns fewer than 1000, so every event in the window is fetched.
		var Output = ImmutableArray.CreateBuilder<EventJson>();
		var Offset = 0;

		while (true)
		{
			var Url = this.
				ApiClient.
				Shard.
				ApiHost2.
				AbsoluteUri(
					"event",
					[
						new("expand_attributes", "1"),
						new("sort_direction", "ASC"),
						new("sort_field", "Start"),
						new("filter_field_min_range", MinString),
						new("filter_start_datetime", MinString),
						new("filter_end_datetime", MaxString),
						new("filter_end_datetime_comparison", MaxString),
						new("filter_is_deleted", "0"),
						new("include_description", "1"),
						new("include_assigned_users", "1"),
						new("include_num_attachments", "0"),
						new("include_num_associated_parties", "0"),
						new("offset", $"{Offset}"),
						new("as_array", "1"),
						new("limit", "1000")
					]
				);

			var Page =
				await this.
				GetJsonAsync<ImmutableArray<EventJson>?>(
					this.ApiClient.DefaultSender,
					Url,
					Token
				).DefaultAwait();

			// A null page on the first request returns null. After earlier pages, it returns what
			// was already gathered.
			if (Page is not { } Values)
				return Offset == 0 ? null : Output.ToImmutable();

			Output.AddRange(Values);

			// For 2,500 events the pages hold 1000, 1000 and 500, and the short third page ends
			// the loop. With exactly 1000 events, one more request at offset 1000 returns an empty
			// page, which stops the loop.
			if (Values.Length < 1000)
				return Output.ToImmutable();

			Offset += Values.Length;
		}
	}

	public ConcurrentDateRangeWalker<EventJson> GetQueryAsync(
		DateTimeOffset MaxDate
	)
	{
		var Output = new ConcurrentDateRangeWalker<EventJson, long>();

		Output.GetNext = x => x.AddYears(1);
		Output.Range = new()
		{
			From = DateTimeOffset.UnixEpoch,
			Till = MaxDate
		};

		// A null result from GetPageAsync passes through unchanged as null Values.
		Output.GetPageAsync = async x =>
		{
			var Records = await
				this.GetPageAsync(
					x.Page.From,
					x.Page.Till,
					x.Token
				).DefaultAwait();

			return new()
			{
				Values = Records
			};
		};

		return Output;
	}
}
