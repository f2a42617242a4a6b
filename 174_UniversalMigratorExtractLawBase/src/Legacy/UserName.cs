/*
 * Legacy user-name record holding initials and login. ListAsync runs the user-names SQL, and
 * Parser maps each result row into one record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

record UserName : LegacyRecord
{
	public string Initials { get; init; } = string.Empty;
	public string Login { get; init; } = string.Empty;

	/// <summary>
	/// The debugger display shows the initials mapped to the login.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(Initials, Login);

	/// <summary>
	/// Both fields are read by name from the user-names table's initials and login columns.
	/// </summary>
	private static UserName Parser(DataReaderParserContext Context) => new() {
		Initials = Context.TryParseString(TableMetaData.UserNames.Fields.Initials),
		Login = Context.TryParseString(TableMetaData.UserNames.Fields.Login)
	};

	public static IAsyncEnumerable<UserName> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var sql = TableMetaData.UserNames.Sql;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
