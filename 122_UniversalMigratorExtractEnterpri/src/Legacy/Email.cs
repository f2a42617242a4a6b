/*
 * Reads email rows from the legacy store into Email records. Each record carries an optional
 * owning ContactId, the address, a primary flag and the AuditRecord audit fields. ListAsync passes
 * Schema.Email.Query and the private Parser to LegacyParser.ListAsync, which builds one record per
 * row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	internal record Email : AuditRecord
	{
		/// <summary>
		/// This id is nullable because the parsed value passes through DefaultIsNull(default)
		/// before it is stored.
		/// </summary>
		public required long? ContactId { get; init; }

		public required string EmailAddress { get; init; }

		/// <summary>
		/// This flag is non-nullable, so the parsed value is stored as is with no null step, unlike
		/// Contact.IsPrivate.
		/// </summary>
		public required bool IsPrimary { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.EmailAddress);

		private static Email Parser(DataReaderParserContext Context)
			=> new Email
			{
				Id = Context.TryParseLong(Schema.Email.Id),
				ContactId = Context.TryParseLong(Schema.Email.ContactId).DefaultIsNull(default),
				EmailAddress = Context.TryParseString(Schema.Email.EmailAddress, isName: true),
				IsPrimary = Context.TryParseBool(Schema.Email.IsPrimary),
				Created_By = Context.TryParseLong(Schema.Email.Created_By).DefaultIsNull(default),
				Created_At = Context.TryParseDateTime(Schema.Email.Created_At).OldIsNull(),
				Updated_By = Context.TryParseLong(Schema.Email.Updated_By).DefaultIsNull(default),
				Updated_At = Context.TryParseDateTime(Schema.Email.Updated_At).OldIsNull(),
			};

		public static IAsyncEnumerable<Email> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string source = Schema.Email.Query;
			return LegacyParser.ListAsync<Email>(ConnectionString, ConnectionType, Parser, source, Token);
		}
	}
}
