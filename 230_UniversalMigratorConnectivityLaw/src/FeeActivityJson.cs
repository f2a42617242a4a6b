/*
 * Adds fee notes, quantity and description to the activity record; its debugger display appends
 * only the description after the base fields.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record class
FeeActivityJson
:ActivityJson
{public string?
 Private_Note{get;init;}
public decimal?
 Quantity{get;init;}
public string?
 Description{get;init;}/// <inheritdoc/>
public override DisplayBuilder
GetDebuggerDisplayBuilder
(DisplayBuilder
 Builder)=>base.GetDebuggerDisplayBuilder(Builder)
.Data.Add(Description);
}
