/*
 * Defines JSON shapes for paged responses, which carry results under either a "List" or an "Items"
 * key beside a "Total" count, plus an activity-category record. Each type builds its debugger
 * summary by extending the base record's.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;



namespace UniversalMigrator.Connectivity.Lawcus
{
	public record ListResponseJson<T>
	:	DisplayRecord
	{
		/// <summary>
		/// Nullable, so a response without a "List" key leaves this null instead of an empty array.
		/// </summary>
		[JsonPropertyName("List")] public ImmutableArray<T>? List { get; init; }

		/// <summary>
		/// Read straight from the JSON and never compared with the array's length.
		/// </summary>
		[JsonPropertyName("Total")] public long Total { get; init; }

		/// <summary>
		/// Shows the reported Total, not how many items were loaded.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.AddCount(Total)
			;
		}
	}
	
	
	public record ItemsResponseJson<T>
	:	DisplayRecord
	{
		[JsonPropertyName("Items")] public ImmutableArray<T>? Items { get; init; }

		[JsonPropertyName("Total")] public long Total { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.AddCount(Total)
			;
		}
	}
	
	/// <summary>
	/// Represents an activity category.
	/// </summary>
	public record ActivityCategoryJson
	:	JsonBase<string>
	{
		[JsonPropertyName("Name")] public string? Name { get; init; }
		
		[JsonPropertyName("Description")] public string? Description { get; init; }
		
		[JsonPropertyName("Rate")] public decimal? Rate { get; init; }
		
		[JsonPropertyName("Team_Id")] public long? Team_Id { get; init; }
		
		/// <summary>
		/// Both timestamps are read by the nullable parsing converter instead of the default
		/// DateTimeOffset reader.
		/// </summary>
		[JsonPropertyName("Created_At"), JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
		public DateTimeOffset? Created_At { get; init; }

		[JsonPropertyName("Updated_At"), JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
		public DateTimeOffset? Updated_At { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(this.Id)
				.Data.Add(Name)
			;
		}
	}
}
