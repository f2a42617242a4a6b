/*
 * Maps one currency object from the Leap JSON payload onto an immutable record through
 * System.Text.Json property names, and builds its debugger display by extending the base record's
 * output with id, code, symbol, word and default flag.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Encodings;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;


namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a <see cref="Currency"/> within the Leap Accounting API source.
/// </summary>


public record CurrencyJson : DisplayRecord
{

	/// <summary>
	/// Every property is marked required, so System.Text.Json rejects a payload that lacks "irid"
	/// or any other listed field.
	/// </summary>
	[JsonPropertyName("irid")]
	public required long CurrencyId { get; init; }

	[JsonPropertyName("szCurrency")]
	public required string Code { get; init; } = string.Empty;

	[JsonPropertyName("szSymbol")]
	public required string Symbol { get; init; } = string.Empty;

	[JsonPropertyName("szWord")]
	public required string Word { get; init; } = string.Empty;

	[JsonPropertyName("szFract")]
	public required string FractionalWord { get; init; } = string.Empty;

	[JsonPropertyName("isDefault")]
	public required bool IsDefault { get; init; }

	/// <summary>
	/// FractionalWord is the only property left out of the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
																						.Id.Add(CurrencyId)
																						.Data.Add(Code, Symbol, Word)
																						.Status.IsDefault(IsDefault);
}
