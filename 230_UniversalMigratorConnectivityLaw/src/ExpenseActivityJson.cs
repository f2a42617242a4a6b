/*
 * Adds expense notes and quantity to the activity record; its debugger display appends only the
 * public note after the base fields.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record class
ExpenseActivityJson
:ActivityJson
{public string?
 Private_Note{get;init;}
public decimal?
 Quantity{get;init;}
public string?
 Public_Note{get;init;}/// <inheritdoc/>
public override DisplayBuilder
GetDebuggerDisplayBuilder
(DisplayBuilder
 Builder)=>base.GetDebuggerDisplayBuilder(Builder)
.Data.Add(Public_Note);
}
