/*
 * Lists the links between contacts and contact categories from the legacy table query. Each
 * record's Id is the pair of contact id and category id, since the row has no key column of its
 * own. Parser builds the records that LegacyParser.ListAsync streams, and the debugger display
 * appends both halves of the pair.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS9113

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record ContactCategoryParticipatingContact : LegacyRecord<(string? ContactId, long ContactCategoryId)>
	{
		public required string? ContactId { get; init; }
		public required long ContactCategoryId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Postfix.AddExpression(this.ContactId, nameof(ContactId))
				.Postfix.AddExpression(this.ContactCategoryId, nameof(ContactCategoryId));

		private static ContactCategoryParticipatingContact Parser(DataReaderParserContext Context)
		{
			// Each value is read once into a local so that the composite Id and the two properties
			// always carry the same values. Unknown characters are dropped from the contact id.
			string ContactId = Context.TryParseString(Sql.Columns.ContactId, DropUnknownChar: true);
			long ContactCategoryId = Context.TryParseLong(Sql.Columns.ContactCategoryId);
			return new()
			{
				Id = (ContactId, ContactCategoryId),
				ContactId = ContactId,
				ContactCategoryId = ContactCategoryId,
			};
		}

		public static IAsyncEnumerable<ContactCategoryParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string Sql = Extract.PartnerForWindows.Legacy.Sql.PostgreSql.Tables.ContactCategoryParticipatingContact;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
