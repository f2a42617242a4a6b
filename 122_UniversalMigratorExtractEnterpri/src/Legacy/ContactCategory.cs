/*
 * Reads category rows from the legacy store into ContactCategory records, each keyed by a long Id
 * and carrying a Subject. ListAsync passes Schema.ContactCategory.Query and the two-column Parser
 * to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	internal record ContactCategory : LegacyRecord<long>
	{
		public required string Subject { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

		/// <summary>
		/// Subject is read with isName: true, the same way the Contact string columns are read.
		/// </summary>
		private static ContactCategory Parser(DataReaderParserContext Context)
			=> new ContactCategory
			{
				Id = Context.TryParseLong(Schema.ContactCategory.Id),
				Subject = Context.TryParseString(Schema.ContactCategory.Subject, isName: true),
			};

		public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string source = Schema.ContactCategory.Query;
			return LegacyParser.ListAsync<ContactCategory>(ConnectionString, ConnectionType, Parser, source, Token);
		}
	}
}
