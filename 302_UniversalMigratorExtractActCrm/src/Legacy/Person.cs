/*
 * Reads person rows through LegacyParser.ListAsync, passing it the private Parser delegate. Parser
 * builds one immutable Person per row from a DataReaderParserContext. Every name and text property
 * is read with TryParseString, and the debugger display adds FullName to what the base record
 * shows.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal record Person : LegacyRecord<Guid>
{
	public required Guid? CompanyId { get; init; }
	/// <summary>
	/// Raw numeric type code from TypeNum, stored as read and not mapped to any enum.
	/// </summary>
	public required long Type { get; init; }
	public required string FullName { get; init; }
	public required string FirstName { get; init; }
	public required string MiddleName { get; init; }
	public required string LastName { get; init; }
	public required string Prefix { get; init; }
	public required string Suffix { get; init; }
	public required string Category { get; init; }
	public required string WebAddress { get; init; }
	public required Guid Created_By { get; init; }
	public required Guid Updated_By { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
	}

	private static Person Parser(DataReaderParserContext Context)
	{
		// Assignments run in the written order, so moving one changes the order of calls on
		// Context. CompanyId is passed through ParsingExtensions.DefaultIsNull before it is stored
		// in the nullable property.
		var x = new Person
		{
			Id = Context.PersonId(),
			CompanyId = ParsingExtensions.DefaultIsNull<Guid>(Context.CompanyId(), default(Guid)),
			Type = Context.TypeNum(),
			FullName = Context.TryParseString("", true),
			FirstName = Context.TryParseString("", true),
			MiddleName = Context.TryParseString("", true),
			LastName = Context.TryParseString("", true),
			Prefix = Context.TryParseString("", true),
			Suffix = Context.TryParseString("", true),
			Category = Context.TryParseString("", true),
			WebAddress = Context.TryParseString("", true),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
			Created_By = Context.Created_By(),
			Updated_By = Context.Updated_By(),
		};
		return x;
	}

	/// <summary>
	/// Token is forwarded to LegacyParser. Leaving it as default gives CancellationToken.None,
	/// which never cancels.
	/// </summary>
	public static IAsyncEnumerable<Person> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string x = "";
		return LegacyParser.ListAsync<Person>(ConnectionString, ConnectionType, Parser, x, Token);
	}
}
