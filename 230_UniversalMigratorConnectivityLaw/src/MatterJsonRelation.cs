/*
 * Pairs a contact id with a relation type string; the debugger display shows the type, then the
 * id.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public record class
MatterJsonRelation
:JsonRecord
{public long
 Contact_Id{get;init;}
public string
 Type{get;init;}/// <inheritdoc/>
public override DisplayBuilder
GetDebuggerDisplayBuilder
(DisplayBuilder
 Builder)=>base.GetDebuggerDisplayBuilder(Builder)
.Type.Add(Type)
.Data.AddExpression(Contact_Id);
}
