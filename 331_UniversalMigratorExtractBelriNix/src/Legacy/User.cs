/*
 * Loads user accounts from a legacy table as User records. ListAsync builds a SELECT of the nine
 * user columns and passes it with Parser to LegacyParser.ListAsync, which returns an async stream
 * of records.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal record User : LegacyRecord<string>
{
	public required string UserGroup_Id { get; init; }
	public required string UserType_Id { get; init; }
	/// <summary>
	/// OfficeReferenceCode is read with TryParseId, like the other reference columns, not with
	/// TryParseString.
	/// </summary>
	public required string OfficeReferenceCode { get; init; }
	public required string Username { get; init; }
	public required string Password { get; init; }
	/// <summary>
	/// Status is a bool, read with TryParseStatus rather than as text.
	/// </summary>
	public required bool Status { get; init; }
	public required string Initials { get; init; }
	public required string ContactId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows the username next to the base debugger text.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Username);
	}

	static User Parser(DataReaderParserContext Context)
	{
		return new User
		{
			Id = Context.TryParseId(Fields.User.Id),
			UserGroup_Id = Context.TryParseId(Fields.User.UserGroup_Id),
			UserType_Id = Context.TryParseId(Fields.User.UserType_Id),
			OfficeReferenceCode = Context.TryParseId(Fields.User.OfficeReferenceCode),
			Username = Context.TryParseString(Fields.User.Username),
			Password = Context.TryParseString(Fields.User.Password),
			Status = Context.TryParseStatus(Fields.User.Status),
			Initials = Context.TryParseString(Fields.User.Initials),
			ContactId = Context.TryParseId(Fields.User.ContactId),
		};
	}

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Lists the same nine columns that Parser reads, with the table name taken from
		// Fields.User.
		var query = $"""
			SELECT '{Fields.User.Id}', '{Fields.User.UserGroup_Id}', '{Fields.User.UserType_Id}', '{Fields.User.OfficeReferenceCode}', '{Fields.User.Username}', '{Fields.User.Password}', '{Fields.User.Status}', '{Fields.User.Initials}', '{Fields.User.ContactId}'
			FROM '{Fields.User.INFORMATION_SCHEMA__TABLE_NAME}';
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
