/*
 * Builds one picklist row from a dynamic CSV row by asking each of its three column processors for
 * a value. The processors normally come from the configuration's GetParser. If a property is left
 * unset, code and description fall back to ColumnProcessors.Empty and the enabled status falls
 * back to ColumnProcessors.Active.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;
using CsvHelper;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record CustomFieldDefinitionPicklistCsvParser : DisplayRecord, IDynamicCsvParser<CustomFieldDefinitionPicklistCsv>
{
	public IColumnProcessor<string> CustomFieldDefinitionPicklist_Code { get; init; } = ColumnProcessors.Empty;

	public IColumnProcessor<string> CustomFieldDefinitionPicklist_Description { get; init; } = ColumnProcessors.Empty;

	public IColumnProcessor<PacketStatus> CustomFieldDefinitionPicklist_Enabled { get; init; } = ColumnProcessors.Active;

	public CustomFieldDefinitionPicklistCsv Parse(DynamicCsv Input)
	{
		return new CustomFieldDefinitionPicklistCsv
		       {
			       CustomFieldDefinitionPicklist_Code = CustomFieldDefinitionPicklist_Code.GetValue(Input),
			       CustomFieldDefinitionPicklist_Description = CustomFieldDefinitionPicklist_Description.GetValue(Input),
			       CustomFieldDefinitionPicklist_Enabled = CustomFieldDefinitionPicklist_Enabled.GetValue(Input),
		       };
	}
}
