/*
 * Records which CSV column each client-matter field is read from, and turns that mapping into a
 * parser. Each column reference defaults to a column from ClientMatterCsvColumns and can be
 * replaced through init. GetParser then builds a ClientMatterCsvParser whose column processors
 * read those columns from every row.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents;
public record ClientMatterCsvConfiguration
	: DisplayRecord, IDynamicCsvParserSource<ClientMatterCsv>
{
	public HeaderReference ClientIdColumn
		{ get; init; }
		= HeaderReferences.FromColumn(ClientMatterCsvColumns.ClientId);

	public HeaderReference ClientDescriptionColumn
		{ get; init; }
		= HeaderReferences.FromColumn(ClientMatterCsvColumns.ClientDescription);

	public HeaderReference MatterIdColumn
		{ get; init; }
		= HeaderReferences.FromColumn(ClientMatterCsvColumns.MatterId);

	public HeaderReference MatterDescriptionColumn
		{ get; init; }
		= HeaderReferences.FromColumn(ClientMatterCsvColumns.MatterDescription);

	public HeaderReference MatterTypeColumn
		{ get; init; }
		= HeaderReferences.FromColumn(ClientMatterCsvColumns.MatterType);

	public IDynamicCsvParser<ClientMatterCsv> GetParser()
		=> new ClientMatterCsvParser()
		{
			Client_Id = ColumnProcessors.FromStringColumn(this.ClientIdColumn),
			Client_DisplayNumber = ColumnProcessors.FromStringColumn(this.ClientIdColumn),
			Client_FullName = ColumnProcessors.FromStringColumn(this.ClientDescriptionColumn),
			Matter_Id = ColumnProcessors.FromDisplayNumberColumns(this.ClientIdColumn, this.MatterIdColumn),
			Matter_DisplayNumber = ColumnProcessors.FromDisplayNumberColumns(this.ClientIdColumn, this.MatterIdColumn),
			Matter_Description = ColumnProcessors.FromStringColumn(this.MatterDescriptionColumn),
			Matter_Type = ColumnProcessors.FromStringColumn(this.MatterTypeColumn),
		};
}
