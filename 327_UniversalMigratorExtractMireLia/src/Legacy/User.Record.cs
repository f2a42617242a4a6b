using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage.FireBird;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
using System.Data.Common;
namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// Represents legacy user data.
/// </summary>
record User : LegacyRecord<long>
{
	/// <summary>
	/// User reference code if set. This value is used to store FireBird users.ref_code.
	/// </summary>
	public required string ReferenceCode
	{
		// This is filled from the REF_CODE column.
		get;
		init;
	}

	/// <summary>
	/// User type. Filled based on USER_TYPE.
	/// </summary>
	public required string UserType
	{
		// This holds the raw USER_TYPE value. UserType.ReferenceCode is read from the same column
		// name, so the two records join on this string. Changing how either side reads or cases
		// the value would break that match.
		get;
		init;
	}

	/// <summary>
	/// Is this user active.
	/// </summary>
	public required bool IsActive
	{
		get;
		init;
	}

	/// <summary>
	/// Title for this user.
	/// </summary>
	public required string Title
	{
		get;
		init;
	}

	/// <summary>
	/// Username of this user.
	/// </summary>
	public required string UserName
	{
		get;
		init;
	}

	/// <summary>
	/// Full typed name of this user.
	/// </summary>
	public required string FullName
	{
		get;
		init;
	}

	/// <summary>
	/// Billing rate.
	/// </summary>
	public required decimal Rate
	{
		get;
		init;
	}

	/// <summary>
	/// Assigned rate class for this user.
	/// </summary>
	public required string RateClass
	{
		get;
		init;
	}

	/// <summary>
	/// Phone, first column.
	/// </summary>
	public required string Phone_1
	{
		get;
		init;
	}

	/// <summary>
	/// Phone, second column.
	/// </summary>
	public required string Phone_2
	{
		get;
		init;
	}

	/// <summary>
	/// Phone, third column.
	/// </summary>
	public required string Phone_3
	{
		get;
		init;
	}

	/// <summary>
	/// Phone, fourth column.
	/// </summary>
	public required string Phone_4
	{
		get;
		init;
	}

	/// <summary>
	/// E-Mail address for this user.
	/// </summary>
	public required string Email
	{
		get;
		init;
	}

	/// <summary>
	/// Row entry date time in UTC of the row.
	/// </summary>
	public required DateTime? Created_At
	{
		get;
		init;
	}

	/// <summary>
	/// User identifier.
	/// </summary>
	public required string Created_By
	{
		get;
		init;
	}

	/// <summary>
	/// Row last update date time in UTC of the row.
	/// </summary>
	public required DateTime? Updated_At
	{
		get;
		init;
	}

	/// <summary>
	/// User identifier.
	/// </summary>
	public required string Updated_By
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger display adds the user name as data and the active flag as status, so
		// inactive users stand out while stepping through a migration.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(UserName)
			.Status.Add(IsActive);
	}

	/// <summary>
	/// Columns are looked up by name, so SELECT * may return them in any order. GEN_PHONE_1 to
	/// GEN_PHONE_4 map one to one onto Phone_1 to Phone_4, and NAME_FULL maps onto FullName.
	/// Created_At and Updated_At pass through OldIsNull with a null fallback, so both stay
	/// nullable.
	/// </summary>
	private static User Parser(DataReaderParserContext Context) => new User()
	{
		Id = Context.TryParseLong("ID"),
		ReferenceCode = Context.TryParseString("REF_CODE"),
		UserType = Context.TryParseString("USER_TYPE"),
		IsActive = Context.TryParseBool("ACTIVE"),
		Title = Context.TryParseString("TITLE"),
		UserName = Context.TryParseString("USER_NAME"),
		FullName = Context.TryParseString("NAME_FULL"),
		Rate = Context.TryParseDecimal("RATE"),
		RateClass = Context.TryParseString("RATE_CLASS"),
		Phone_1 = Context.TryParseString("GEN_PHONE_1"),
		Phone_2 = Context.TryParseString("GEN_PHONE_2"),
		Phone_3 = Context.TryParseString("GEN_PHONE_3"),
		Phone_4 = Context.TryParseString("GEN_PHONE_4"),
		Email = Context.TryParseString("GEN_EMAIL"),
		Created_At = Context.TryParseDateTime("CREATED_AT").OldIsNull(default(DateTime?)),
		Created_By = Context.TryParseString("CREATED_BY"),
		Updated_At = Context.TryParseDateTime("UPDATED_AT").OldIsNull(default(DateTime?)),
		Updated_By = Context.TryParseString("UPDATED_BY"),
	};

	/// <summary>
	/// Enumerates all data are treturns them as needed.
	/// </summary>
	/// <param name="ConnectionString">Connection string to the legacy system.</param>
	/// <param name="ConnectionType">What kind of connection is this.</param>
	/// <param name="Token">Optional cancellation token support.</param>
	/// <returns>Enumeration of all available data.</returns>
	public static IAsyncEnumerable<User> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
	{
		//language=SQL
		var __Query =
			"""
			SELECT * FROM Users;
			""";
		// This returns a lazily streamed sequence over every row of the Users table, with no
		// filtering. Inactive users are included and carry IsActive set to false.
		return LegacyParser.ListAsync<User>(
				ConnectionString,
				ConnectionType,
				Parser,
				__Query,
				Token);
	}
}
