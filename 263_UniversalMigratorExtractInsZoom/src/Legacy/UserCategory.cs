using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// This contains the InsZoom user category.
/// </summary>
internal record UserCategory : LegacyRecord<string>
{
	/// <summary>
	/// Gets the reference code.
	/// </summary>
	public required string? ReferenceCode { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The reference code is added to the base display data so each distinct user type can be
		// told apart when debugging.
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(ReferenceCode);
	}
	/// <summary>
	/// Both Id and ReferenceCode come from atty_type, so the type text itself acts as the key. A
	/// null type gives a record with a null key.
	/// </summary>
	static UserCategory Parser(DataReaderParserContext Context)
	{
		return new UserCategory
		{
			Id = Context.Id(@"atty_type"),
			ReferenceCode = Context.TryParseString(@"atty_type"),
		};
	}
	/// <summary>
	/// Lists user categories from legacy database.
	/// </summary>
	/// <param name="ConnectionString"> The connection string. </param>
	/// <param name="ConnectionType"> The database connection type. </param>
	/// <param name="Token"> A token that may be used to cancel the ongoing operation. </param>
	/// <returns> The list of results. </returns>
	public static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// DISTINCT returns one row per user type, including at most one row for a null type.
		string query =
			//lang=T-SQL
			@"SELECT DISTINCT
	atty_type
FROM
	dbo.attorney;";
		// Distinct() also removes duplicates on the client side using record value equality, so
		// two rows that parse to equal records become one.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token).Distinct();
	}
}
