/*
 * Reads user category rows from a legacy database: ListAsync passes the query from
 * Query.UserCategorySQL, together with Parser, to LegacyParser.ListAsync, and Parser fills Id,
 * Subject, IsInactive and Updated_At.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalLanguage._._;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record UserCategory : GroupBase
{
	/// <summary>
	/// IsInactive comes from the ItemIsInactive column through Context.IsInactive, and Updated_At
	/// comes from editsequence, as for User.
	/// </summary>
	private static UserCategory Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseString(Field.id(), true),
			Subject = Context.TryParseString(Field.subject(), true),
			IsInactive = Context.IsInactive(Field.ItemIsInactive()),
			Updated_At = Context.Updated_At(Field.editsequence()),
		};
	}

	public new static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken())
	{
		string SQL = Query.UserCategorySQL();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
