/*
 * Staff assignment command: the two lawyer flags are added to the id command's content as
 * "lead_lawyer" and then "originating_lawyer". Its debugger display adds nothing to the base
 * display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record StaffCommand : IdCommand
{
	public Optional<bool> Lead_Lawyer { get; init; } = new();
	public Optional<bool> Originating_Lawyer { get; init; } = new();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		;

	protected override System.Dynamic.ExpandoObject GetNextContent()
		=> (base.GetNextContent()).McAdd(Lead_Lawyer, "lead_lawyer").McAdd(Originating_Lawyer, "originating_lawyer");
}
