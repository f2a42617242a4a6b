/*
 * Reads practice areas from the legacy database. ListAsync hands LegacyParser the connection, the
 * practice area query and Parser, and Parser turns each row into a record. The record's Id comes
 * from the shared practice area id column, and its Subject comes from this extractor's own subject
 * column resource.
 */
using UniversalMigrator.Extract.Proclaim.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

/// <summary>
/// A practice area, keyed by the number that a matter's practice area column holds.
/// </summary>
internal record PracticeArea : LegacyRecord<long>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	private static PracticeArea Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(Properties.Common.PracticeAreaIdColumn),
			Subject = Context.TryParseString(Resources.PracticeAreaSubjectColumn, true),
		};

	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Resources.PracticeAreaQuery, Token);
}
