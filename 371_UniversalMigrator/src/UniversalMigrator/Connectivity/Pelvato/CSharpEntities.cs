/*
 * Records that System.Text.Json fills from JSON: a matter note, a contact's role on a matter, and
 * rates. Both rate kinds share RateJson, which holds the "$type" member, account, user, rate and
 * sync value; MatterRateJson adds per-staff rate items. Each debugger-display override first calls
 * the base builder and then appends its own field, so the base output comes first.
 */
using System;
using System.Buffers;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record MatterNoteJson : JsonRecord<string>
	{
		public string MatterId { get; init; }
		public string AccountId { get; init; }
		public string Title { get; init; }
		public string Text { get; init; }
		public System.DateTime CreatedDate { get; init; }
		public IdRecord<string> CreatedByStaff { get; init; }
		public System.DateTime Timestamp { get; init; }
		public bool IsDeleted { get; init; }
		public string __TypeName { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
	}
}

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record MatterParticipatingContactJson : JsonRecord, IHasId<string>, ISbSyncValue
	{
		// IHasId
		string IHasId<string>.Id => Key;

		/// <summary>
		/// Key is also the value that IHasId exposes as Id, so lookups by Id read this field.
		/// </summary>
		public string Key { get; init; }
		public string MatterId { get; init; }
		public string RoleId { get; init; }
		public string EntityId { get; init; }
		/// <summary>
		/// Nullable, so a missing or null JSON array stays null instead of becoming an empty array;
		/// check HasValue before reading it.
		/// </summary>
		public System.Collections.Immutable.ImmutableArray<string>? RepresentativeIds { get; init; }
		[JsonPropertyName("$sbSyncValue")]
		public string SbSyncValue { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(RoleId);
	}
}

namespace UniversalMigrator.Connectivity.Pelvato
{
	public abstract record RateJson : JsonRecord, ISbSyncValue
	{
		/// <summary>
		/// Bound to the JSON member named literally "$type"; the null! initialiser only silences
		/// nullable warnings, and the value stays null until the deserializer sets it.
		/// </summary>
		[JsonPropertyName("$type")]
		public string JsonType { get; init; } = null!;
		public decimal? Rate { get; init; }
		public string AccountId { get; init; } = null!;
		public DateTime? LastUpdated { get; init; }
		public string UserId { get; init; } = null!;
		[JsonPropertyName("$sbSyncValue")]
		public string SbSyncValue { get; init; }
	}
}

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record MatterRateJson : RateJson
	{
		/// <summary>
		/// Null when the JSON leaves out the list; otherwise each item pairs a staff id with that
		/// staff member's rate.
		/// </summary>
		public System.Collections.Immutable.ImmutableArray<MatterRateJsonItem>? CustomRatePerStaffMatterHourlyRates { get; init; }
		public string MatterId { get; init; }
		public long RateType { get; init; }
		public bool IsFromServer { get; init; }
	}
}

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record UserRateJson : RateJson
	{
		public string StaffId { get; init; }
		public bool IsFromServer { get; init; }
	}
}

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record MatterRateJsonItem : JsonRecord
	{
		[JsonPropertyName("$type")]
		public string JsonType { get; init; }
		public string StaffId { get; init; }
		public decimal? Rate { get; init; }

		/// <summary>
		/// The chained calls add StaffId to the Id section of the display and then Rate to its Data
		/// section.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(StaffId).Data.Add(Rate);
	}
}
