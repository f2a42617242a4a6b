/*
 * Holds the three header references that locate a custom-field picklist's code, description and
 * enabled columns, each defaulting to its standard column and overridable at init. GetParser turns
 * them into a parser: code and description go to string column processors, and the enabled header
 * goes to a processor that yields a PacketStatus.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CsvHelper;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

[UsedImplicitly]
public record CustomFieldDefinitionPicklistCsvConfiguration : DisplayRecord
{
	public HeaderReference CodeColumn { get; init; } = HeaderReferences.FromColumn(CustomFieldDefinitionPicklistCsvColumns.CodeColumn);

	public HeaderReference DescriptionColumn { get; init; } = HeaderReferences.FromColumn(CustomFieldDefinitionPicklistCsvColumns.DescriptionColumn);

	public HeaderReference EnabledColumn { get; init; } = HeaderReferences.FromColumn(CustomFieldDefinitionPicklistCsvColumns.EnabledColumn);

	[UsedImplicitly]
	public CustomFieldDefinitionPicklistCsvParser GetParser()
	{
		return new CustomFieldDefinitionPicklistCsvParser
		       {
			       CustomFieldDefinitionPicklist_Code = ColumnProcessors.FromStringColumn(CodeColumn),
			       CustomFieldDefinitionPicklist_Description = ColumnProcessors.FromStringColumn(DescriptionColumn),
			       CustomFieldDefinitionPicklist_Enabled = CustomColumnProcessors.FromActive(EnabledColumn),
		       };
	}
}
