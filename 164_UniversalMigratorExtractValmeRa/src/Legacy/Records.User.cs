/*
 * Reads every row of vtwu_records.tgen_users into User records: ListAsync hands its query and the
 * private Parser to LegacyParser.ListAsync, and Parser fills each record from the row's columns by
 * name. Id and IsActive take no argument, so they read the default columns "recordid" and
 * "isactive" set by the DataReaderParserContext extensions.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record User : LegacyBase
{
	public required bool IsActive { get; init; }
	public required string? FirstName { get; init; }
	public required string? LastName { get; init; }
	public required string? Email { get; init; }
	public required string? Phone { get; init; }
	public required string? UserName { get; init; }
	public required string? Password { get; init; }

	/// <summary>
	/// Filled from the agent_preferences column, not from a column named for time zones.
	/// </summary>
	public required string? TimeZone { get; init; }

	public required long? ManagerUserId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([FirstName, LastName])
		.Postfix.Add(Email);

	/// <summary>
	/// ManagerUserId is the reports_to_recordid value passed through DefaultIsNull with 0, and
	/// Password keeps the encryptedpassword text as read.
	/// </summary>
	private static User Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		IsActive = Context.IsActive(),
		FirstName = Context.TryParseString("first_name"),
		LastName = Context.TryParseString("last_name"),
		Email = Context.TryParseString("user_email"),
		Phone = Context.TryParseString("phonenumber"),
		UserName = Context.TryParseString("username"),
		Password = Context.TryParseString("encryptedpassword"),
		TimeZone = Context.TryParseString("agent_preferences"),
		ManagerUserId = Context.TryParseLong("reports_to_recordid").DefaultIsNull(0),
	};

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string QueryText = """
			Select *
			From vtwu_records.tgen_users
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
	}
}
