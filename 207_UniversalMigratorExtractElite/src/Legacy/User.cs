/*
 * Reads user rows from a legacy database into User records. ListAsync passes the SQL statement
 * stored in the project resources, the connection details and the private Parser to
 * LegacyParser.ListAsync, which gives Parser a DataReaderParserContext for each row. Parser maps
 * each column named in UserEntityFieldNames onto an init-only property, so a record's values are
 * fixed once it is built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.Elite.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

/// <summary>
/// Id comes from the generic base LegacyRecord&lt;string&gt;, and Parser sets it from the USER_ID
/// column.
/// </summary>
internal record User
	: LegacyRecord<string>
{
	public required string OfficeId
	{
		get => field;
		init;
	}

	public required string DepartmentId
	{
		get => field;
		init;
	}

	public required string Title
	{
		get => field;
		init;
	}

	public required string FirstName
	{
		get => field;
		init;
	}

	public required string LastName
	{
		get => field;
		init;
	}

	public required string Initials
	{
		get => field;
		init;
	}

	public required bool IsActive
	{
		get => field;
		init;
	}

	public required string Email
	{
		get => field;
		init;
	}


	/// <summary>
	/// The audit timestamps are nullable. Parser reads each one from a date column and a separate
	/// time column, then passes the result through OldIsNull.
	/// </summary>
	public required DateTime? Created_At
	{
		get => field;
		init;
	}

	public required string? Created_By
	{
		get => field;
		init;
	}

	public required DateTime? Updated_At
	{
		get => field;
		init;
	}

	public required string? Updated_By
	{
		get => field;
		init;
	}


	/// <summary>
	/// Adds the first and last name as data and the email as a postfix to the base debugger
	/// display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([FirstName, LastName])
			.Postfix.Add(Email);
	}

	private static User Parser(DataReaderParserContext Context)
	{
		// Every text column is read with EmptyIsNull set, and IsActive is read as a Y/N flag.
		return new User
		{
			Id = Context.TryParseString(UserEntityFieldNames.USER_ID, EmptyIsNull: true),
			DepartmentId = Context.TryParseString(UserEntityFieldNames.DEPT_ID, EmptyIsNull: true),
			OfficeId = Context.TryParseString(UserEntityFieldNames.OFFICE_ID, EmptyIsNull: true),
			Title = Context.TryParseString(UserEntityFieldNames.TITLE, EmptyIsNull: true),
			FirstName = Context.TryParseString(UserEntityFieldNames.FIRST_NAME, EmptyIsNull: true),
			LastName = Context.TryParseString(UserEntityFieldNames.LAST_NAME, EmptyIsNull: true),
			Initials = Context.TryParseString(UserEntityFieldNames.INITIALS, EmptyIsNull: true),
			Email = Context.TryParseString(UserEntityFieldNames.EMAIL, EmptyIsNull: true),
			IsActive = Context.TryParseBoolYN(UserEntityFieldNames.IS_ACTIVE),
			Created_At = Context.TryParseDateTime(UserEntityFieldNames.CREATED_AT, UserEntityFieldNames.CREATED_AT__00_TIME).OldIsNull(),
			Updated_At = Context.TryParseDateTime(UserEntityFieldNames.UPDATED_AT, UserEntityFieldNames.UPDATED_AT__00_TIME).OldIsNull(),
			Created_By = Context.TryParseString(UserEntityFieldNames.CREATED_BY, EmptyIsNull: true),
			Updated_By = Context.TryParseString(UserEntityFieldNames.UPDATED_BY, EmptyIsNull: true)
		};
	}

	public static IAsyncEnumerable<User> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The selected columns must match the field names that Parser reads.
		var Statement = Resources.USER_SQL_LIST;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			Statement,
			Token
		);
	}
}
