/*
 * Lists custom field definitions from the legacy table query. Each definition has a description, a
 * display order and four flags that describe the kind of field. Parser reads every column of a row
 * into one immutable record, and ListAsync hands that Parser and the query text to
 * LegacyParser.ListAsync for streaming. The debugger display shows the description next to the
 * base display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS9113

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record CustomFieldDefinition : LegacyRecord<long>
	{
		public required string? Description { get; init; }
		public required bool IsTextField { get; init; }
		public required bool IsNumericField { get; init; }
		public required bool IsDateField { get; init; }
		public required bool IsEntity { get; init; }
		public required long DisplayOrder { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Description);

		private static CustomFieldDefinition Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.IdLong(Sql.Columns.Id),
				DisplayOrder = Context.TryParseLong(Sql.Columns.DisplayOrder),
				Description = Context.TryParseString(Sql.Columns.FieldDescription, DropUnknownChar: true),
				IsTextField = Context.TryParseBool(Sql.Columns.IsTextField),
				IsNumericField = Context.TryParseBool(Sql.Columns.IsNumericField),
				IsDateField = Context.TryParseBool(Sql.Columns.IsDateField),
				IsEntity = Context.TryParseBool(Sql.Columns.IsEntity),
			};
		
		public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string Sql = Extract.PartnerForWindows.Legacy.Sql.PostgreSql.Tables.CustomFieldDefinition;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
