/*
 * Turns the cached picklist rows for one custom field, chosen by FieldIndex, into migration
 * packets when Options is enabled. Each row becomes a preset packet whose id combines FieldIndex
 * with the row's code, and one definition packet for the field follows all of them.
 * ConvertItemAsync passes each input through unchanged.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class CustomFieldDefinitionPicklistBaseAgent<TOptions, TCache>(int FieldIndex) : Agent<object, TOptions> where TOptions : CustomFieldDefinitionPicklistBaseAgentOptions where TCache : AsyncArray<CustomFieldDefinitionPicklistCsv>
{
public required TCache Cache { protected get; init; }
protected int FieldIndex { get; } = FieldIndex;

protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
{
yield return Input;
}

protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
{
if (Options.IsEnabled())
{
foreach (var Next in Cache.Values)
{
yield return new Frame<CustomFieldPresetPacket>
{
Original =
{
Id = AgentHelpers.PicklistId(FieldIndex, Next.CustomFieldDefinitionPicklist_Code),
ReferenceCode = Next.CustomFieldDefinitionPicklist_Code,
Subject = Next.CustomFieldDefinitionPicklist_Description,
CustomFieldDefinition =
{
Id = AgentHelpers.CustomFieldId(FieldIndex)
}
}
}.Create();
}
}


if (Options.IsEnabled())
{
// With no cached rows the field is defined as a single text line; otherwise its kind is the
// preset-packet table name. Either way the definition uses the same CustomFieldId(FieldIndex) that
// every preset above points to.
string Kind = Cache.Values.IsEmpty ? CustomFieldDefinitionPacketKind.TextLine : MigrationDbContextTables.CustomFieldPresetPacket;
string ParentType = MigrationDbContextTables.DocumentFilePacket;
yield return new Frame<CustomFieldDefinitionPacket>
{
Original =
{
Id = AgentHelpers.CustomFieldId(FieldIndex),
Kind = Kind,
DisplayOrder = FieldIndex,
Subject = Options.Name,
Parent =
{
Type = ParentType
}
}
}.Create();
}
}
}
