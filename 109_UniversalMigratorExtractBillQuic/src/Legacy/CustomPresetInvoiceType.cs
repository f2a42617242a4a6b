/*
 * Reads the invoice type description column from Event_QuickReferenceTables and turns each row
 * into a preset whose Id and Subject are both that text. ListAsync streams the rows through
 * Parser, and Distinct collapses equal descriptions into one preset through record equality.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record CustomPresetInvoiceType : PresetBase
{
	private static CustomPresetInvoiceType Parser(DataReaderParserContext Context)
	{
		var name = Context.TryParseString(Columns.CustomPresetInvoiceType.InvoiceTypeDescription);

		return new CustomPresetInvoiceType
		{
			Id = name,
			Subject = name
		};
	}

	public static IAsyncEnumerable<CustomPresetInvoiceType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string QUERY =
			$$"""
              Select
              {{Columns.CustomPresetInvoiceType.InvoiceTypeDescription}}

              FROM Event_QuickReferenceTables
              """;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token)
		                   .Distinct();
	}
}
