/*
 * Reads the legacy list of contact types. ListAsync gives LegacyParser.ListAsync the Parser and a
 * comma-joined field list, and each row yields a record with a reference code and a type label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal partial record ContactType : LegacyRecord<long>
{
	public required string? ReferenceCode { get; init; }

	public required string? Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Appends Subject, so the debugger display shows the type label next to the base data.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	[Parser]
	private static ContactType Parser(DataReaderParserContext Context)
	{
		var result = new ContactType()
		{
			Id = Context.Id(),
			ReferenceCode = Context.TryParseString("ReferenceCode", true),
			Subject = Context.TryParseString("ContactType", true),
		};
		return result;
	}

	public static IAsyncEnumerable<ContactType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var name = ContactType_Fields.Join(", ");
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, name, Token);
		return result;
	}
}
