/*
 * Loads contact rows through LegacyParser.ListAsync, which runs the query text from ListAsync and
 * passes each row to Parser as a DataReaderParserContext. Parser copies name parts, company link,
 * note and creation details into a Contact record. The Id is asserted non-null, while the other
 * text fields are left nullable.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

/// <summary>
/// Models a prolaw contact
/// </summary>
internal partial record Contact : LegacyRecord<string>
{
	public required string? ContactCategory { get; init; }
	public required string? Prefix { get; init; }
	public required string? FullName { get; init; }
	public required string? FirstName { get; init; }
	public required string? MiddleName { get; init; }
	public required string? LastName { get; init; }
	public required string? Suffix { get; init; }
	public required string? Title { get; init; }
	public required string? Note { get; init; }
	public required string? CompanyName { get; init; }
	public required string? CompanyId { get; init; }
	/// <summary>
	/// Unlike the text fields, this is not nullable, so it holds whatever TryParseDateTimeOffset
	/// returns for the row.
	/// </summary>
	public required DateTimeOffset Created_At { get; init; }
	public required string? Created_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger view shows the separate first and last name parts rather than FullName.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FirstName, LastName);
	}

	private static Contact Parser(DataReaderParserContext Context)
	{
		return new Contact
		{
			Id = Context.TryParseString(AYH)!,
			ContactCategory = Context.TryParseString(AYI),
			Prefix = Context.TryParseString(AYJ),
			FullName = Context.TryParseString(AYK),
			FirstName = Context.TryParseString(AYL),
			MiddleName = Context.TryParseString(AYM),
			LastName = Context.TryParseString(AYN),
			Suffix = Context.TryParseString(AYO),
			Title = Context.TryParseString(AYP),
			Note = Context.TryParseString(AYQ),
			CompanyName = Context.TryParseString(AYR),
			CompanyId = Context.TryParseString(AYS),
			Created_At = Context.TryParseDateTimeOffset(AYT),
			Created_By = Context.TryParseString(AYU),
		};
	}

	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string sql = AYV;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
