/*
 * Reads legacy link rows that pair a contact id with an e-mail address id, and each link row
 * carries its own Id. ListAsync streams them through LegacyParser.ListAsync using the Parser and a
 * comma-joined field list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal partial record EmailAddressToContact : LegacyRecord<long>
{
	public required long ContactId { get; init; }

	public required long EmailAddressId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds nothing beyond the base display, so the debugger view shows neither linked id.
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	[Parser]
	private static EmailAddressToContact Parser(DataReaderParserContext Context)
	{
		var result = new EmailAddressToContact()
		{
			Id = Context.Id(),
			ContactId = Context.ContactId(),
			EmailAddressId = Context.TryParseLong("EmailAddressId"),
		};
		return result;
	}

	public static IAsyncEnumerable<EmailAddressToContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var name = EmailAddressToContact_Fields.Join(", ");
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, name, Token);
		return result;
	}
}
