/*
 * Reads legacy users, user categories and the links between them from the legacy database with
 * fixed SQL. For each record type, a private Parser maps one reader row to the record by column
 * name. Its static ListAsync hands Query and Parser to LegacyParser.ListAsync, which streams the
 * results. Categories and their participants both come from rows whose Type is 'USR'. A
 * participant joins a user's string code to a category's numeric Id. File-local helpers supply the
 * default column names used by the parsers.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record User : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }

	public required string Password { get; init; }

	public required decimal? DefaultRate { get; init; }

	public required string PhoneNumber { get; init; }

	public required string PhoneNumberExtension { get; init; }

	public required string FirstName { get; init; }

	public required string Email { get; init; }

	public required string Initials { get; init; }

	public required string Prefix { get; init; }

	public required string LastName { get; init; }

	public required string Title { get; init; }

	public required string UserName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Email)
			.Postfix.Add([FirstName, LastName]);
	}

	/// <summary>
	/// Column names here must match those selected in Query; renaming one side alone breaks the
	/// lookup. Id is read from the Code column through the file-local Code helper and is trimmed,
	/// so trailing padding never reaches the id.
	/// </summary>
	private static User Parser(DataReaderParserContext Context)
	{
		return new User
		{
			Id = Context.Code(),
			ReferenceCode = Context.Code(),

			Password = Context.TryParseString("Password", IsTrimmed: true),

			DefaultRate = (Context.TryParseDecimal("DefaultRate")).DefaultIsNull(0M),

			PhoneNumber = Context.TryParseString("Phone", IsTrimmed: true),
			PhoneNumberExtension = Context.TryParseString("PhoneExt", IsTrimmed: true),

			FirstName = Context.TryParseString("FirstName", IsTrimmed: true),
			Email = Context.TryParseString("EmailAddress", IsTrimmed: true),
			Initials = Context.TryParseString("Initials", IsTrimmed: true),
			Prefix = Context.TryParseString("Prefix", IsTrimmed: true),
			LastName = Context.TryParseString("LastName", IsTrimmed: true),
			Title = Context.TryParseString("Title", IsTrimmed: true),
			UserName = Context.TryParseString("UserName", IsTrimmed: true),
		};
	}

	/// <summary>
	/// The query has no filter, so every row of the User table is returned.
	/// </summary>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string Query =
			"""
			SELECT
				[User].[Code]
				,[User].[ReferenceCode]
				,[User].[Password]
				,[User].[DefaultRate]
				,[User].[Phone]
				,[User].[PhoneExt]
				,[User].[FirstName]
				,[User].[EmailAddress]
				,[User].[Initials]
				,[User].[Prefix]
				,[User].[LastName]
				,[User].[Title]
				,[User].[UserName]
			FROM [dbo].[User]
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}

/// <summary>
/// Category rows are stored in the shared Type table. The 'USR' filter in Query keeps only user
/// categories.
/// </summary>
internal record UserCategory : LegacyRecord<long>
{
	public required string Subject { get; init; }

	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject)
			.Postfix.Add(Description);
	}

	/// <summary>
	/// Subject is read from the Title column, and Description through the file-local helper's
	/// default column name.
	/// </summary>
	private static UserCategory Parser(DataReaderParserContext Context)
	{
		return new UserCategory
		{
			Id = Context.Id(),

			Subject = Context.TryParseString("Title", IsTrimmed: true),

			Description = Context.Description(),
		};
	}

	public static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string Query =
			"""
			SELECT
				[Type].[Id]
				,[Type].[Title]
				,[Type].[Description]
			FROM [dbo].[Type]
			WHERE ([Type].[Type] = 'USR')
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}

/// <summary>
/// One row links one user to one category. UserId has the same string form as User.Id, and
/// UserCategoryId the same long form as UserCategory.Id, so the two can be matched directly.
/// </summary>
internal record UserCategoryParticipant : LegacyRecord<long>
{
	public required string UserId { get; init; }

	public required long UserCategoryId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Id resolves the ID column through the default "Id" name. UserId is trimmed like User.Id so
	/// the two codes compare equal.
	/// </summary>
	private static UserCategoryParticipant Parser(DataReaderParserContext Context)
	{
		return new UserCategoryParticipant
		{
			Id = Context.Id(),

			UserId = Context.TryParseString("ResourceID", IsTrimmed: true),
			UserCategoryId = Context.TryParseLong("TypeID"),
		};
	}

	public static IAsyncEnumerable<UserCategoryParticipant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string Query =
			"""
			SELECT
				[TypeResMap].[ID]
				,[TypeResMap].[ResourceID]
				,[TypeResMap].[TypeID]
			FROM [dbo].[TypeResMap]
			WHERE ([TypeResMap].[Type] = 'USR')
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}

/// <summary>
/// Only the parsers in this file can see these helpers. Each one wraps a TryParse call with a
/// default column name, and the string helpers always trim.
/// </summary>
file static class __DataReaderExtensions
{
	public static long Id(this DataReaderParserContext This, string ColumnName = "Id") => This.TryParseLong(ColumnName);
	public static string Code(this DataReaderParserContext This, string ColumnName = "Code") => This.TryParseString(ColumnName, IsTrimmed: true);
	public static string Type(this DataReaderParserContext This, string ColumnName = "Type") => This.TryParseString(ColumnName, IsTrimmed: true);
	public static string Description(this DataReaderParserContext This, string ColumnName = "Description") => This.TryParseString(ColumnName, IsTrimmed: true);
}
