/*
 * Lists practice areas from the cdpracticearea table as audit records keyed by their code string.
 * Column names and aliases both come from Text.Practice_Area, so the SQL aliases match the names
 * Parser reads. LegacyParser.ListAsync runs the query and calls Parser for each row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record PracticeArea : AuditRecord<string>
{
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);

	private static PracticeArea Parser(DataReaderParserContext Context)
	{
		// The code is read once and used as both the record key and the ReferenceCode. A missing
		// code becomes an empty string rather than null, since both required properties are
		// non-nullable strings.
		var code = Context.TryParseString(Text.Practice_Area(Columns.Code)) ?? string.Empty;
		return new PracticeArea
		{
			Id = code,
			ReferenceCode = code,
			Subject = Context.TryParseString(Text.Practice_Area(Columns.Text)) ?? string.Empty,
			Created_By_UserId = Context.Created_By(),
			Updated_By_UserId = Context.Updated_By(),
			Created_At_Local = Context.Created_At(),
			Updated_At_Local = Context.Updated_At()
		};
	}

	/// <summary>
	/// Only cdpracticearea is in the FROM clause, so the created-by and updated-by users are fixed
	/// at 0 and both times are empty.
	/// </summary>
	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken()) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
			$"""
			 SELECT {Text.Practice_Area(Columns.Name)} AS {Text.Practice_Area(Columns.Name)}, {Text.Practice_Area(Columns.Code)} AS {Text.Practice_Area(Columns.Code)}, {Text.Practice_Area(Columns.Text)} AS {Text.Practice_Area(Columns.Text)}, 0 AS {Created_By(Columns.UserId)}, 0 AS {Updated_By(Columns.UserId)}, NULL AS {Created_At(Columns.DateTime)}, NULL AS {Updated_At(Columns.DateTime)}
			 FROM cdpracticearea
			""", Token);
}
