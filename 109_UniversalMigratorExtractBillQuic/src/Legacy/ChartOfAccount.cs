/*
 * Streams the rows of the coa table as ChartOfAccount records. ListAsync passes the query and
 * Parser to LegacyParser.ListAsync, which applies Parser to each row it reads. Parser reads the
 * row's last_modified_date column by that literal name, so the SQL must keep that column name.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record ChartOfAccount : GroupBase
{
	public required string TypeId { get; init; }
	
	public required string ParentId { get; init; }
	
	public required string Description { get; init; }

	private static ChartOfAccount Parser(DataReaderParserContext Context)
	{
		return new ChartOfAccount
		{
			Id = Context.TryParseString(Columns.Id),
			TypeId = Context.TryParseString(Columns.Coa_Type),
			ParentId = Context.TryParseString(Columns.Coa_Parent),
			Subject = Context.TryParseString(Columns.Name),
			Description = Context.TryParseString(Columns.Coa_Description),
			IsInactive = Context.IsInactive(ColumnNames.Coa_IsInactive),
			Updated_At = Context.Updated_At("last_modified_date")
		};
	}

	public static IAsyncEnumerable<ChartOfAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query casts coa_parent to int and keeps the name coa_parent through its alias, while
		// Parser reads that column back as a string.
		const string SQL = """SELECT [cid],[name],[coa_type],cast([coa_parent] AS int) coa_parent,[coa_description],[is_in_active],[last_modified_date] FROM coa""";
		return LegacyParser.ListAsync<ChartOfAccount>(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
