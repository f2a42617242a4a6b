/*
 * Immutable record of one contact address: owning name id, default flag, display strings, separate
 * address parts and last-modified time, all required on creation. AddressLinesDisplay and
 * Salutation are typed object, so this record does not fix their shape.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;  

public record QuickContactJsonAddress : JsonRecord<string>
{
	public required string NameId { get; init; }

	public required bool Default { get; init; }

	public required string FullAddressDisplay { get; init; }

	public required object AddressLinesDisplay { get; init; }

	public required bool HasAddress { get; init; }

	public required DateTime LastModified { get; init; }

	public required string ZipCodeFormatted { get; init; }

	public required string Address1 { get; init; }

	public required string Address2 { get; init; }

	public required string AddressType { get; init; }

	public required string City { get; init; }

	public required string Company { get; init; }

	public required string Country { get; init; }

	public required string County { get; init; }

	public required object Salutation { get; init; }

	public required string State { get; init; }

	/// <summary>
	/// Debugger text adds Address1 after the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
		Data.Add(Address1);
}
