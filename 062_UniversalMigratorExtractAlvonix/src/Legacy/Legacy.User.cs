/*
 * Loads every row of the legacy dbo.pfuser table as a User record, one record per row. ListAsync
 * passes a fixed column list and the private Parser to LegacyParser.ListAsync, which streams the
 * results. The parser maps each column to a property; phone_cell becomes Phone_Mobile, fax_work
 * becomes Fax, and adddate becomes Created_At.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record User : LegacyRecord<Int64>
{
	public required Int64 UserTypeId { get; init; }

	public required String First_Name { get; init; }

	public required String Middle_Name { get; init; }

	public required String Last_Name { get; init; }

	public required String Phone_Work { get; init; }

	public required String Phone_Mobile { get; init; }

	public required String Fax { get; init; }

	public required String Email { get; init; }

	public required DateTime Created_At { get; init; }

	/// <summary>
	/// Debugger text lists the three name parts and appends the email after them.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add([
				First_Name,
				Middle_Name,
				Last_Name,
			])
			.Postfix.Add(Email);

	/// <summary>
	/// Text columns go through TryParseString with true and the null-forgiving operator, which
	/// satisfies the non-null required string properties. The user type and creation date use their
	/// own context helpers instead.
	/// </summary>
	private static User Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("pfuser_id"),
			UserTypeId = Context.TypeId("pfusertype_id"),
			First_Name = Context.TryParseString("first_name", true)!,
			Middle_Name = Context.TryParseString("middle_name", true)!,
			Last_Name = Context.TryParseString("last_name", true)!,
			Phone_Mobile = Context.TryParseString("phone_cell", true)!,
			Phone_Work = Context.TryParseString("phone_work", true)!,
			Fax = Context.TryParseString("fax_work", true)!,
			Email = Context.TryParseString("email", true)!,
			Created_At = Context.CreationDate("adddate"),
		};

	public static IAsyncEnumerable<User> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// With no WHERE clause the stream holds all users. Every column named here must match a
		// name read in Parser.
		String SQL = """
			SELECT pfuser_id
			     , pfusertype_id
			     , first_name
			     , middle_name
			     , last_name
			     , phone_cell
			     , phone_work
			     , fax_work
			     , email
			     , adddate
			FROM dbo.pfuser WITH(nolock);
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
