/*
 * Holds a document's standard attributes as deserialized by System.Text.Json. Created and Modified
 * pass through a custom converter. Through IHasId<string>, the record is keyed by EnvId.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record StandardAttributesJson : JsonRecord, IHasId<string> {
	public string AclStatus { get; init; } = default!;
	public string EnvId { get; init; } = default!;
	public string Id { get; init; } = default!;
	public long LatestVersionNumber { get; init; }
	public bool Locked { get; init; }
	public string Name { get; init; } = default!;
	public long OfficialVer { get; init; }
	public string OfficialVerName { get; init; } = default!;
	public string Url { get; init; } = default!;
	public string VersionLabel { get; init; } = default!;
	public long Versions { get; init; }
	/// <summary>
	/// Parsed by DateTimeOffsetEpochJsonConverter rather than the serializer's default ISO 8601
	/// date handling.
	/// </summary>
	[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))] public DateTimeOffset Created { get; init; }
	public string CreatedBy { get; init; } = default!;
	public string CreatedByGuid { get; init; } = default!;
	[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))] public DateTimeOffset Modified { get; init; }

	/// <summary>
	/// Shows EnvId as the id, Name as data, and the Locked flag as status.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(EnvId).Data.Add(Name).Status.IsLocked(Locked);

	/// <summary>
	/// Explicit interface member, so code that holds an IHasId&lt;string&gt; gets EnvId, while
	/// direct access to Id returns the Id property.
	/// </summary>
	string IHasId<string>.Id => EnvId;
}
