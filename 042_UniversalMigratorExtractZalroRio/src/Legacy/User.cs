/*
 * Loads the application's users from the legacy users table, one record per row, with each field
 * parsed by column name.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Threading;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// Represents the users of the application.
/// </summary>
internal record User : LegacyRecord<long>
{
	public required bool IsActive { get; init; }
	public required long? ContactId { get; init; }
	public required string FullName { get; init; }
	public required string ReferenceCode { get; init; }
	public required long? UserCategoryId { get; init; }
	public required bool IsUser { get; init; }

	/// <summary>
	/// The debugger display shows the full name after the base record data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(FullName);
	}

	/// <summary>
	/// Each property is read from the column of the same name. ContactId goes through
	/// DefaultIsNull(0) before being stored as a nullable id, while UserCategoryId is stored as
	/// read.
	/// </summary>
	private static User Parser(DataReaderParserContext Context)
	{
		var result = new User
		{
			Id = Context!.TryParseLong(nameof(Id)),
			ContactId = Context!.TryParseLong(nameof(ContactId)).DefaultIsNull(0),
			UserCategoryId = Context!.TryParseLong(nameof(UserCategoryId)),
			IsActive = Context!.TryParseBool(nameof(IsActive)),
			IsUser = Context!.TryParseBool(nameof(IsUser)),
			FullName = Context!.TryParseString(nameof(FullName)),
			ReferenceCode = Context!.TryParseString(nameof(ReferenceCode))
		};

		return result;
	}

	/// <summary>
	/// Each row of the query result goes through Parser.
	/// </summary>
	public static IAsyncEnumerable<User> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var query = "SELECT * FROM [users]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
