/*
 * Reads contact categories from the legacy PostgreSQL table query into immutable records, where a
 * category can refer to a parent category through ParentId. ListAsync passes the static Parser and
 * the query text to LegacyParser.ListAsync, which returns the asynchronous sequence.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS9113

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record ContactCategory : LegacyRecord<long>
	{
		public required long? ParentId { get; init; }

		public required string Description { get; init; }

		private static ContactCategory Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.IdLong(Sql.Columns.Id),
				Description = Context.Description(Sql.Columns.Description),
				ParentId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Sql.Columns.ParentId),
			};
		
		public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The local is named Sql, which hides the Sql class inside its own initializer, so the
			// query is reached through its fully qualified path.
			string Sql = Extract.PartnerForWindows.Legacy.Sql.PostgreSql.Tables.ContactCategory;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
