/*
 * Reads the User table into records of name parts, contact details, type, category and an active
 * flag, keyed by UserId. Parser maps each column, and ListAsync streams the results through
 * LegacyParser. ToString and PrintMembers list all twelve of the record's own properties in
 * declaration order, after the base members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal record User : LegacyRecord<string>
{
	/// <summary>
	/// Filled from the UserType column, not from a column named Type.
	/// </summary>
	public required string Type { get; init; }

	public required string UserCategory { get; init; }

	public required string Title { get; init; }

	public required string FirstName { get; init; }

	public required string MiddleName { get; init; }

	public required string LastName { get; init; }

	public required string Initials { get; init; }

	public required string EmailAddress { get; init; }

	public required string UserName { get; init; }

	public required string PhoneNumber { get; init; }

	public required string FaxNumber { get; init; }

	/// <summary>
	/// The only non-string member. It is read with TryParseBoolYN instead of TryParseString.
	/// </summary>
	public required bool Active { get; init; }

	/// <summary>
	/// Shows the first and last names together in the data section. Title and MiddleName are left
	/// out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([FirstName, LastName]);

	private static User Parser(DataReaderParserContext Context)
		=> new()
		{
			Id				= Context.TryParseString("UserId")!,
			Type			= Context.TryParseString("UserType")!,
			UserCategory	= Context.TryParseString("UserCategory")!,
			Title			= Context.TryParseString("Title")!,
			FirstName		= Context.TryParseString("FirstName")!,
			MiddleName		= Context.TryParseString("MiddleName")!,
			LastName		= Context.TryParseString("LastName")!,
			Initials		= Context.TryParseString("Initials")!,
			EmailAddress	= Context.TryParseString("EmailAddress")!,
			UserName		= Context.TryParseString("UserName")!,
			PhoneNumber		= Context.TryParseString("PhoneNumber")!,
			FaxNumber		= Context.TryParseString("FaxNumber")!,
			Active			= Context.TryParseBoolYN("Active")!,
		};

	/// <summary>
	/// The brackets quote the table name, which matters here because USER is a reserved word in
	/// T-SQL. The query has no Order By, so row order is left to the database.
	/// </summary>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<User>(
			ConnectionString:	ConnectionString,
			ConnectionType:		ConnectionType,
			Parser:				Parser,
			Query:			"Select * From [User]",
			Token:				Token
		);

	public override string ToString()
	{
		// Resolves to UniversalMigrator.Extract.ProLaw.Legacy.User, because nameof on each segment
		// gives only that identifier.
		const string RECORD_NAME = $"{nameof(UniversalMigrator)}.{nameof(Extract)}.{nameof(ProLaw)}.{nameof(Legacy)}.{nameof(User)}";

		StringBuilder builder = new();
		builder.Append(RECORD_NAME);
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Appending a bool writes True or False, so the text ends with, for example, "Active = True".
	/// PrintMembers always returns true, so ToString then adds a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Type));
		builder.Append(" = ");
		builder.Append(Type);

		builder.Append(", ");
		builder.Append(nameof(UserCategory));
		builder.Append(" = ");
		builder.Append(UserCategory);

		builder.Append(", ");
		builder.Append(nameof(Title));
		builder.Append(" = ");
		builder.Append(Title);

		builder.Append(", ");
		builder.Append(nameof(FirstName));
		builder.Append(" = ");
		builder.Append(FirstName);

		builder.Append(", ");
		builder.Append(nameof(MiddleName));
		builder.Append(" = ");
		builder.Append(MiddleName);

		builder.Append(", ");
		builder.Append(nameof(LastName));
		builder.Append(" = ");
		builder.Append(LastName);

		builder.Append(", ");
		builder.Append(nameof(Initials));
		builder.Append(" = ");
		builder.Append(Initials);

		builder.Append(", ");
		builder.Append(nameof(EmailAddress));
		builder.Append(" = ");
		builder.Append(EmailAddress);

		builder.Append(", ");
		builder.Append(nameof(UserName));
		builder.Append(" = ");
		builder.Append(UserName);

		builder.Append(", ");
		builder.Append(nameof(PhoneNumber));
		builder.Append(" = ");
		builder.Append(PhoneNumber);

		builder.Append(", ");
		builder.Append(nameof(FaxNumber));
		builder.Append(" = ");
		builder.Append(FaxNumber);

		builder.Append(", ");
		builder.Append(nameof(Active));
		builder.Append(" = ");
		builder.Append(Active);

		return true;
	}
}
