/*
 * Lists pairs of login id and user id from a legacy database. ListAsync passes the resource SQL,
 * the connection details and the private Parser to LegacyParser.ListAsync, and Parser builds one
 * UserLogin per row from the LOGIN_ID and USER_ID columns.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.Elite.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.Elite.Legacy;

/// <summary>
/// Unlike User, this derives from the non-generic LegacyRecord, so Parser sets no Id.
/// </summary>
internal record UserLogin
	: LegacyRecord
{
	public required string UserId
	{
		get => field;
		init;
	}

	public required string LoginId
	{
		get => field;
		init;
	}


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([UserId, LoginId]);
	}

	private static UserLogin Parser(DataReaderParserContext Context)
	{
		return new UserLogin
		{
			LoginId = Context.TryParseString(UserEntityFieldNames.LOGIN_ID, EmptyIsNull: true),
			UserId = Context.TryParseString(UserEntityFieldNames.USER_ID, EmptyIsNull: true)
		};
	}

	public static IAsyncEnumerable<UserLogin> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var Statement = Resources.USER_LOGIN_SQL_LIST;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			Statement,
			Token
		);
	}
}
