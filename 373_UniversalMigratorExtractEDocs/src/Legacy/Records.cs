/*
 * Maps rows of legacy database tables onto init-only record types. Each record has a private
 * static Parser that builds one instance from a DataReaderParserContext. Its public ListAsync
 * builds a SELECT, appends LegacyParser.ORDER_BY_LAST_UPDATE, and passes the SQL and the parser to
 * LegacyParser.ListAsync, which returns the rows as an async stream. The helper class at the end
 * holds the column conventions the parsers share: the system id, the last-update timestamp, and
 * turning a disabled flag into an active flag.
 */
#nullable disable

using System;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Threading;

namespace UniversalMigrator.Extract.EDocs.Legacy;

#region USED_MATTER_ID_REFERENCE

/// <summary>
/// Reads only one column, keyed by Id. The query renames USED_MATTER_ID to Id, and the parser reads
/// Fields.Id.
/// </summary>
internal record UsedMatterIdReference
	: LegacyRecord<long>
{
	private static UsedMatterIdReference Parser(DataReaderParserContext Context)
	{
		return new UsedMatterIdReference
		{
			Id = Context.TryParseLong(Fields.Id)
		};
	}

	public static IAsyncEnumerable<UsedMatterIdReference> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The ordering clause is joined straight onto the SQL text, so it follows the FROM clause
		// with nothing between them.
		string SQL = "SELECT USED_MATTER_ID AS Id FROM USED_MATTER_ID_REFERENCES" + LegacyParser.ORDER_BY_LAST_UPDATE;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

#endregion USED_MATTER_ID_REFERENCE

#region USER

/// <summary>
/// Holds one row of USERS, with activity taken from a status column rather than a boolean one.
/// </summary>
internal record User
	: LegacyRecord<long>
{
	public required string UserName { get; init; }
	public required string FullName { get; init; }
	public required string Password { get; init; }
	public required string Phone { get; init; }
	public required string PhoneExt { get; init; }
	public required bool IsActive { get; init; }
	public required string Fax { get; init; }
	public required string Email { get; init; }
	public required DateTime? Updated_At_Local { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FullName).Status.IsEnabled(IsActive);
	}

	/// <summary>
	/// RECORD_STATUS is read as a Y/N flag to set IsActive. PhoneExt comes from the PHONE_1 column.
	/// Id and Updated_At_Local use the helper defaults SYSTEM_ID and LAST_UPDATE.
	/// </summary>
	private static User Parser(DataReaderParserContext Context)
	{
		return new User
		{
			Id = __DataReaderParserExtensions.TryParseSystemId(Context),
			UserName = Context.TryParseString(Fields.USER_NAME),
			FullName = Context.TryParseString(Fields.FULL_NAME),
			IsActive = Context.TryParseBoolYN(Fields.RECORD_STATUS),
			Password = Context.TryParseString(Fields.PASSWORD),
			Phone = Context.TryParseString(Fields.PHONE),
			PhoneExt = Context.TryParseString(Fields.PHONE_1),
			Email = Context.TryParseString(Fields.EMAIL),
			Fax = Context.TryParseString(Fields.FAX),
			Updated_At_Local = __DataReaderParserExtensions.TryParseLastUpdate(Context),
		};
	}

	public static IAsyncEnumerable<User> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Every column is selected; the parser picks the ones it needs by field name, so columns
		// it does not name are ignored.
		string SQL = "SELECT * FROM USERS" + LegacyParser.ORDER_BY_LAST_UPDATE;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

#endregion USER

#region USER_CATEGORY

internal record UserCategory
	: LegacyRecord<long>
{
	public required string GroupId { get; init; }
	public required string NetworkId { get; init; }
	public required string Subject { get; init; }
	public required bool IsActive { get; init; }
	public required DateTime? Updated_At_Local { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject).Status.IsEnabled(IsActive);
	}

	/// <summary>
	/// IsActive is the inverse of DISABLED. For example, "n" or an empty value gives true, and "Y"
	/// gives false.
	/// </summary>
	private static UserCategory Parser(DataReaderParserContext Context)
	{
		return new UserCategory
		{
			Id = __DataReaderParserExtensions.TryParseSystemId(Context),
			GroupId = Context.TryParseString(Fields.GROUP_ID),
			NetworkId = Context.TryParseString(Fields.NETWORK_ID),
			Subject = Context.TryParseString(Fields.SUBJECT),
			IsActive = Context.TryParseIsActiveFromDisabled(Fields.DISABLED),
			Updated_At_Local = __DataReaderParserExtensions.TryParseLastUpdate(Context),
		};
	}

	public static IAsyncEnumerable<UserCategory> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		string SQL = "SELECT * FROM USER_CATEGORY_NAMES" + LegacyParser.ORDER_BY_LAST_UPDATE;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

#endregion USER_CATEGORY

#region USER_CATEGORY_PARTICIPATING_USERS

/// <summary>
/// Derives from the non-generic LegacyRecord and sets no Id. A row is only described by the pair
/// UserCategoryId and UserId, linking a category to a user.
/// </summary>
internal record UserCategoryParticipatingUser
	: LegacyRecord
{
	public required long UserCategoryId { get; init; }
	public required long UserId { get; init; }
	public required DateTime? Updated_At_Local { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds nothing of its own, so the debugger display shows only what the base record
		// provides.
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static UserCategoryParticipatingUser Parser(DataReaderParserContext Context)
	{
		return new UserCategoryParticipatingUser
		{
			UserCategoryId = Context.TryParseLong(Fields.USER_CATEGORY_ID),
			UserId = Context.TryParseLong(Fields.USER_ID),
			Updated_At_Local = __DataReaderParserExtensions.TryParseLastUpdate(Context),
		};
	}

	public static IAsyncEnumerable<UserCategoryParticipatingUser> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		string SQL = "SELECT * FROM USER_CATEGORY_PARTICIPATING_USERS" + LegacyParser.ORDER_BY_LAST_UPDATE;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

#endregion USER_CATEGORY_PARTICIPATING_USERS

internal static class __DataReaderParserExtensions
{
	/// <summary>
	/// Reads LAST_UPDATE unless another column is named, and passes the parsed value through
	/// OldIsNull before returning it.
	/// </summary>
	public static DateTime? TryParseLastUpdate(this DataReaderParserContext This, string Field = "LAST_UPDATE") =>
		This.TryParseDateTime(FieldName: Field).OldIsNull();

	/// <summary>
	/// Uses SYSTEM_ID by default; User and UserCategory both take their Id from it.
	/// </summary>
	public static long TryParseSystemId(this DataReaderParserContext This, string Field = "SYSTEM_ID")
	{
		return This.TryParseLong(Field);
	}

	/// <summary>
	/// "N", "0" or an empty string, compared case-insensitively after upper-casing, yields true;
	/// every other value yields false, so rows count as active unless they hold a disabled value.
	/// </summary>
	public static bool TryParseIsActiveFromDisabled(this DataReaderParserContext This, string Field = "DISABLED") =>
		This.ParseString(Field, true).ToUpperInvariant() switch
		{
			"N" or "0" or "" => true,
			_ => false
		};
}
