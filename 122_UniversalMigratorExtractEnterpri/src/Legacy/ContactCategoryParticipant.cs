/*
 * Reads the links between contacts and categories and turns each one into a record whose Id is the
 * (contact, category) tuple. ListAsync runs Schema.ContactCategoryParticipant.Query through
 * LegacyParser and removes repeated pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	internal record ContactCategoryParticipant : LegacyRecord<(long, long)>
	{
		public required long CategoryId { get; init; }

		public required long ContactId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);

		private static ContactCategoryParticipant Parser(DataReaderParserContext Context)
		{
			long categoryId = Context.TryParseLong(Schema.ContactCategory.Id);
			long contactId = Context.TryParseLong(Schema.ContactCategoryParticipant.ContactId);
			// The contact id goes first in Id, and two links have the same Id only when both ids
			// match.
			return new ContactCategoryParticipant
			{
				Id = (contactId, categoryId),
				ContactId = contactId,
				CategoryId = categoryId,
			};
		}

		public static IAsyncEnumerable<ContactCategoryParticipant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string source = Schema.ContactCategoryParticipant.Query;
			// Records compare by value, so Distinct removes rows whose members all match, such as
			// the same contact listed twice in one category.
			return LegacyParser.ListAsync<ContactCategoryParticipant>(ConnectionString, ConnectionType, Parser, source, Token).Distinct();
		}
	}
}
