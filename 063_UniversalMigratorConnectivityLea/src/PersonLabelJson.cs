/*
 * Maps one person label from the Leap JSON payload onto a record, and builds a debugger display
 * that shows its code as the id and its "macro" list as a prefix.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Encodings;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Data;


namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a <see cref="PersonLabel"/> within the Leap Accounting API source.
/// </summary>


public record PersonLabelJson : DisplayRecord
{

	/// <summary>
	/// The label id is kept as a string code, unlike the numeric currency id.
	/// </summary>
	[JsonPropertyName("stCode")]
	public required string Id { get; init; } = string.Empty;

	[JsonPropertyName("macro")]
	public required string ListId { get; init; } = string.Empty;

	[JsonPropertyName("szLabel")]
	public required string Value { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
																						.Id.Add(Id)
																						.Prefix.Add(ListId)
																						.Data.Add(Value);
}
