/*
 * Holds one email entry with its type, value and primary flag, and appends them to the base
 * debugger display chain.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record class
EmailJson
:DisplayRecord
{public EmailJsonType
 Type{get;init;}
public bool
 Is_Primary{get;init;}
public string
 Value{get;init;}/// <inheritdoc/>
public override DisplayBuilder
GetDebuggerDisplayBuilder
(DisplayBuilder
 Builder)=>base.GetDebuggerDisplayBuilder(Builder)
.Type.Add(Type)
.Data.Add(Value)
.Status
.IsPrimary(Is_Primary);
}
