/*
 * Lists country codes from the legacy table query as records keyed by the code string itself.
 * Parser reads the code once and stores it as both Id and ReferenceCode, and takes the description
 * from the country description column. The debugger display adds only that description.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS9113

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record CountryCode : LegacyRecord<string>
	{
		public required string? ReferenceCode { get; init; }
		public required string? Description { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Description);

		private static CountryCode Parser(DataReaderParserContext Context)
		{
			// The code is read once so that Id and ReferenceCode always hold the same string.
			string? CountryCode = Context.CodeString(Sql.Columns.Id);
			return new()
			{
				Id = CountryCode,
				ReferenceCode = CountryCode,
				Description = Context.Description(Sql.Columns.CountryDescription),
			};
		}
		
		public static IAsyncEnumerable<CountryCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string Sql = Extract.PartnerForWindows.Legacy.Sql.PostgreSql.Tables.CountryCode;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
