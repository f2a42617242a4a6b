/*
 * Immutable records that System.Text.Json fills from address JSON, one for a street-level address
 * and one for a PO box. Each binds the JSON "$type" key to JsonType and extends the JsonRecord
 * debugger text by calling the base builder first, then appending its own fields.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;


public record ContactItemJsonMailingAddressDetail : JsonRecord
{
	/// <summary>
	/// The default! initializer only quiets nullable warnings; a key absent from the JSON leaves
	/// null.
	/// </summary>
	[JsonPropertyName("$type")]
	public string JsonType { get; init; } = default!;

	public string BuildingLevel { get; init; } = default!;
	public string UnitNumber { get; init; } = default!;
	public string UnitType { get; init; } = default!;
	public string StreetNumber { get; init; } = default!;
	public string StreetName { get; init; } = default!;
	public string StreetType { get; init; } = default!;

	/// <summary>
	/// Appends the street number and then the street name, so the display reads like "12 Main".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(StreetNumber, StreetName);
}
public record ContactItemJsonMailingAddressPoBox : JsonRecord
{
	[JsonPropertyName("$type")]
	public string JsonType { get; init; } = default!;

	public string CareOf { get; init; } = default!;

	public string POBoxType { get; init; } = default!;

	public string POBoxNumber { get; init; } = default!;
	public string City { get; init; } = default!;
	public string State { get; init; } = default!;
	public string ZipCode { get; init; } = default!;

	/// <summary>
	/// Adds the box type as the type part and the box number as a named expression.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(POBoxType)
			.Data.AddExpression(POBoxNumber, nameof(POBoxNumber));
}
