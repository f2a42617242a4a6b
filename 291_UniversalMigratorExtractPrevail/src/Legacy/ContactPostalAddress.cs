/*
 * Holds one contact's postal address as immutable required strings, from the attention line
 * through three street lines to country, and adds the first street line to the inherited debugger
 * display.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record ContactPostalAddress : DisplayRecord
{
	public required string AttentionTo { get; init; }
	public required string Street1 { get; init; }
	public required string Street2 { get; init; }
	public required string Street3 { get; init; }
	public required string City { get; init; }
	public required string Region { get; init; }
	public required string PostalCode { get; init; }
	public required string Country { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Street1);
	}
}
