/*
 * Reads legacy e-mail address rows. LegacyParser.ListAsync runs the Parser over each row selected
 * by the comma-joined field list and yields records holding an id and the address text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal partial record EmailAddressData : LegacyRecord<long>
{
	public required string? Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows the address itself in the debugger display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Value);
	}

	[Parser]
	private static EmailAddressData Parser(DataReaderParserContext Context)
	{
		var result = new EmailAddressData()
		{
			Id = Context.Id(),
			Value = Context.TryParseString("Email", true),
		};
		return result;
	}

	public static IAsyncEnumerable<EmailAddressData> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var name = EmailAddressData_Fields.Join(", ");
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, name, Token);
		return result;
	}
}
