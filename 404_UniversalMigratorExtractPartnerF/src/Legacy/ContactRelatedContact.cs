/*
 * Lists parent-to-child relations between contacts from the legacy table query, keyed by the
 * table's autonumber column. Parser reads both contact ids with unknown characters dropped, and
 * ListAsync streams the records through LegacyParser.ListAsync using that Parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS9113

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record ContactRelatedContact : LegacyRecord<long>
	{
		public required string? ParentContactId { get; init; }
		public required string? ChildContactId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Postfix.AddExpression(this.ParentContactId, nameof(ParentContactId))
				.Postfix.AddExpression(this.ChildContactId, nameof(ChildContactId));

		private static ContactRelatedContact Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.IdLong(Sql.Columns.AutonumberId),
				ParentContactId = Context.TryParseString(Sql.Columns.ContactId, DropUnknownChar: true),
				ChildContactId = Context.TryParseString(Sql.Columns.ChildContactId, DropUnknownChar: true),
			};
		
		public static IAsyncEnumerable<ContactRelatedContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string Sql = Extract.PartnerForWindows.Legacy.Sql.PostgreSql.Tables.ContactRelatedContact;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
