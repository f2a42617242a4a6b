/*
 * Holds an address as plain strings with the same fields as the address command. Address1 is shown
 * in the debugger display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record AddressJson : DisplayRecord
{
	public string Address1 { get; init; }

	public string Address2 { get; init; }

	public string City { get; init; }

	public string State { get; init; }

	public string Zip_Code { get; init; }

	public string Country { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Address1);
	}
}
