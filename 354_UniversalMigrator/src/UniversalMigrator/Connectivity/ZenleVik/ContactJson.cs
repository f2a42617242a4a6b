/*
 * Models a contact record as read from ZenleVik, keyed by a long id, with optional text fields, an
 * address and custom field values.
 */
using System.Collections.Immutable;


namespace UniversalMigrator.Connectivity.ZenleVik;


public record ContactJson : JsonBase<long>
{
	public bool Archived { get; init; }

	public string? Website { get; init; }

	public string? Email { get; init; }

	public string? Notes { get; init; }

	public AddressJson? Address { get; init; }

	public ImmutableArray<CustomFieldValueJson>? Custom_Field_Values { get; init; }

	/// <summary>
	/// Adds Email to the postfix after the base display parts.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).
			Postfix.Add(Email);

	public ContactJson() { }
}
