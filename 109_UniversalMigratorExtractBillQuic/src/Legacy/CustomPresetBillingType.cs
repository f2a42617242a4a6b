/*
 * Reads the billing type description column from Event_QuickReferenceTables and turns each row
 * into a preset whose Id and Subject are both that text. ListAsync streams the rows through
 * Parser, and Distinct collapses equal descriptions into one preset through record equality.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record CustomPresetBillingType : PresetBase
{
	private static CustomPresetBillingType Parser(DataReaderParserContext Context)
	{
		var name = Context.TryParseString(Columns.CustomPresetBillingType.BillingTypeDescription);

		return new CustomPresetBillingType
		{
			Id = name,
			Subject = name
		};
	}

	public static IAsyncEnumerable<CustomPresetBillingType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string QUERY =
			$$"""
              Select
              {{Columns.CustomPresetBillingType.BillingTypeDescription}}

              FROM Event_QuickReferenceTables
              """;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token)
		                   .Distinct();
	}
}
