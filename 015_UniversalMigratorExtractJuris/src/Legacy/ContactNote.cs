/*
 * Reads all rows of "contact_notes" into ContactNote records through LegacyParser.ListAsync, with
 * Parser turning each row into one record. The selected columns hold no key of their own, so each
 * record's key is the pair of contact number and subject.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
	/// <summary>
	/// Legacy contact model that contains notes/memos for a contact
	///</summary>
	internal record ContactNote : LegacyRecord<(long ContactId, string Subject)>
	{
		public required long ContactId { get; init; }

		public required string Subject { get; init; }

		public required string Description { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// ContactId is added to the Id section as well as the data, so the debugger shows the
			// contact alongside the subject and description.
			return base.GetDebuggerDisplayBuilder(Builder).Id.Add(ContactId).Data.Add(Subject, Description);
		}

		private static ContactNote Parser(DataReaderParserContext Context)
		{
			// ContactId and Subject are read into locals because each is used twice: once in the
			// tuple Id and once in its own property. For example, contact 42 with subject "Call"
			// gives Id (42, "Call"). Two notes with the same contact and subject therefore get the
			// same Id.
			long ContactId = Context.TryParseLong("contact_number");
			string Subject = Context.TryParseString("subject", true);
			return new ContactNote()
			{
				Id = (ContactId, Subject),
				ContactId = ContactId,
				Subject = Subject,
				Description = Context.TryParseString("description", true)
			};
		}

		public static IAsyncEnumerable<ContactNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
		{
			string Query = """
				SELECT "contact_number", "subject", "description"
				FROM "contact_notes"
				""";

			return LegacyParser.ListAsync<ContactNote>(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}
}
