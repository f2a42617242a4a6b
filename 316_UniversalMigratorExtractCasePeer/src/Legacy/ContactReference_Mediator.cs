/*
 * Reads legacy contact-reference rows that carry a free-text note. ListAsync hands the local
 * Parser and a comma-joined field list to LegacyParser.ListAsync, which streams each row back as
 * one immutable record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal partial record ContactReference_Mediator : ContactReference
{
	public required string? Note { get; init; }

	[Parser]
	private static ContactReference_Mediator Parser(DataReaderParserContext Context)
	{
		var result = new ContactReference_Mediator()
		{
			Id = Context.Id(),
			Note = Context.TryParseString("Note", true),
			ContactId = Context.ContactId(),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};
		return result;
	}

	public static IAsyncEnumerable<ContactReference_Mediator> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Joins Mediator_Fields into one comma-separated string, which is the field list passed to
		// LegacyParser.
		var name = Mediator_Fields.Join(", ");
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, name, Token);
		return result;
	}
}
