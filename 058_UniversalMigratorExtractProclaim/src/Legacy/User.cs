/*
 * Reads users from the Proclaim database: ListAsync runs the user query through LegacyParser,
 * which calls Parser to build one User from each row. LegacyDatabase registers this reader without
 * the schema detector, so its query takes no detected schema.
 */
using UniversalMigrator.Extract.Proclaim.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

/// <summary>
/// A user of the practice system, with the name it signs in with and its e-mail address.
/// </summary>
internal record User : LegacyRecord<string>
{
	public required string UserName { get; init; }
	public required string Email { get; init; }

	/// <summary>
	/// The debugger shows the user name as data and the e-mail as a postfix, after the base's part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(UserName).Postfix.Add(Email);

	private static User Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseString(Resources.UserIdColumn, true),
			UserName = Context.TryParseString(Resources.UserNameColumn, true),
			Email = Context.TryParseString(Resources.UserEmailColumn, true),
		};

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Resources.UserQuery, Token);
}
