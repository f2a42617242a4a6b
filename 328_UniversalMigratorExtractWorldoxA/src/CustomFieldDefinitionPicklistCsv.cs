/*
 * One picklist row read from CSV: a code, a description and an enabled status, each required when
 * the record is created. The debugger display shows the code as its id, the description as data
 * and the enabled value as status.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record CustomFieldDefinitionPicklistCsv : DisplayRecord
{
public required string CustomFieldDefinitionPicklist_Code { get; init; }
public required string CustomFieldDefinitionPicklist_Description { get; init; }
public required PacketStatus CustomFieldDefinitionPicklist_Enabled { get; init; }


public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
{
return base.GetDebuggerDisplayBuilder(Builder)
.Id.Add(CustomFieldDefinitionPicklist_Code)
.Data.Add(CustomFieldDefinitionPicklist_Description)
.Status.Add(CustomFieldDefinitionPicklist_Enabled);
}
}
