/*
 * Maps a party record from JSON, keyed by PartyId, with nullable type, firm, audit and contact
 * fields.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record PartyJsonBase : JsonRecord<long>, IIsDeleted, IModified
{
	/// <summary>
	/// The base record's Id is bound to the JSON PartyId property, so serialization uses that name,
	/// not Id.
	/// </summary>
	[JsonPropertyName("PartyId")]
	public override long Id { get; init; }

	public long?       PartyTypeId    { get; init; }
	public bool?       IsDeleted      { get; init; }
	public long?       ParentFirmId   { get; init; }
	public DateTimeOffset? Modified   { get; init; }
	public string?     DisplayName { get; init; }
	public string?     Website     { get; init; }
	public string?     Notes       { get; init; }
	public string?     QbVendorId  { get; init; }
	public string?     AttyBarNumber     { get; init; }
	public string?     CompanyName       { get; init; }
	public long?       GuardianExecutorId { get; init; }


	/// <summary>
	/// Adds DisplayName to the data part of the debugger text built by the base record; a null name
	/// is passed on as is.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
	}
}
