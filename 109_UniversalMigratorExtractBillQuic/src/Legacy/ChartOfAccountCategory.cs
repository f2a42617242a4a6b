/*
 * Streams the rows of the coa_type table as ChartOfAccountCategory records through
 * LegacyParser.ListAsync. Each category's Id comes from the same Columns.Coa_Type lookup that
 * fills ChartOfAccount.TypeId, so an account's TypeId can be matched against a category Id.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record ChartOfAccountCategory : GroupBase
{
	private static ChartOfAccountCategory Parser(DataReaderParserContext Context)
	{
		return new ChartOfAccountCategory
		{
			Id = Context.TryParseString(Columns.Coa_Type),
			Subject = Context.TryParseString(Columns.Coa_Description),
			IsInactive = Context.IsInactive(ColumnNames.Coa_Type_Inactive),
			Updated_At = Context.Updated_At("last_modified_date")
		};
	}

	public static IAsyncEnumerable<ChartOfAccountCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string SQL = """SELECT [coa_type],[coa_description],[is_inActive],[last_modified_date] FROM coa_type""";
		return LegacyParser.ListAsync<ChartOfAccountCategory>(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
