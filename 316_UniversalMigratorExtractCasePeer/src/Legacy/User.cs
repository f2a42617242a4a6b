/*
 * Reads the user rows of the CasePeer database into User records. ListAsync hands the query
 * SQL_User and the private Parser to LegacyParser.ListAsync, which uses Parser to turn each row of
 * the reader into a record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// A staff user of the firm. A user with a disable date is migrated as disabled.
/// </summary>
internal partial record User : LegacyRecord<long>
{
	public required string? BarNumber { get; init; }
	public required string? FirstName { get; init; }
	public required string? MiddleName { get; init; }
	public required string? LastName { get; init; }
	public required string? Suffix { get; init; }
	public required string? Email { get; init; }
	public required string? Fax { get; init; }
	public required string? Phone { get; init; }
	/// <summary>
	/// The only nullable date here: the raw value passes through OldIsNull before it is stored,
	/// while Created_At and Updated_At come from the shared readers without that step.
	/// </summary>
	public required DateTime? Disabled_At { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// Adds the first and last name to the base record's debugger text; either name may be null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FirstName, LastName);

	/// <summary>
	/// Every text column is read with the same mandatory flag set. Id, Created_At and Updated_At
	/// come from the shared-column helpers with their default columns.
	/// </summary>
	[Parser]
	private static User Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(),
			BarNumber = Context.TryParseString(Column.User_BarNumber, true),
			FirstName = Context.TryParseString(Column.User_FirstName, true),
			MiddleName = Context.TryParseString(Column.User_MiddleName, true),
			LastName = Context.TryParseString(Column.User_LastName, true),
			Suffix = Context.TryParseString(Column.User_Suffix, true),
			Email = Context.TryParseString(Column.User_Email, true),
			Fax = Context.TryParseString(Column.User_Fax, true),
			Phone = Context.TryParseString(Column.User_Phone, true),
			Disabled_At = Context.TryParseDateTime(Column.User_Disabled_At).OldIsNull(),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};

	/// <summary>
	/// No filtering or ordering happens here, so the stream holds whatever SQL_User returns, each
	/// row built by Parser.
	/// </summary>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_User, Token);
}
