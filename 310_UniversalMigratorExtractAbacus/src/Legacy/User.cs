/*
 * Reads every row of the schema's operators table into User records through LegacyParser, mapping
 * fixed column names onto typed fields.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy;

using x = User;

internal record User : LegacyRecord<string>
{
	public required DateTime Created_At { get; init; }
	public required string Email { get; init; }
	public required string FirstName { get; init; }
	public required string MiddleName { get; init; }
	public required string LastName { get; init; }
	public required string BarNumber { get; init; }
	public required bool Active { get; init; }

	/// <summary>
	/// Debugger text adds first and last name, then the e-mail as a postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base
		.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([ FirstName, LastName, ])
		.Postfix.Add(Email);

	/// <summary>
	/// Id comes from the operator column and Created_At from Entry, the default columns of those
	/// extensions.
	/// </summary>
	private static x Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Operator(),
		Created_At = Context.Entry(),
		Email = Context.TryParseString("e_mail"),
		FirstName = Context.TryParseString("first_name"),
		MiddleName = Context.TryParseString("middle_name"),
		LastName = Context.TryParseString("last_name"),
		BarNumber = Context.TryParseString("bar_number"),
		Active = Context.TryParseBool("active"),
	};
	public static IAsyncEnumerable<x> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default
	)
	{
		// Schema is placed into the SQL text as given, so it must name the schema that holds the
		// operators table.
		var QUERY = $"SELECT * FROM {Schema}.operators;";

		return LegacyParser.ListAsync<x>(ConnectionString, ConnectionType, Parser, QUERY, Token);
	}
}
