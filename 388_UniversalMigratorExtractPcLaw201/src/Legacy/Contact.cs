/*
 * Lists contact rows from the legacy database. ListAsync hands the connection string, connection
 * type, list command and Parser to the shared legacy parser, which yields one Contact per row as
 * Parser builds it.
 */
namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

/// <summary>
/// One contact row; PersonId links it to the person (and through the person to the client) whose
/// addresses it takes.
/// </summary>
internal partial record Contact : LegacyRecord<long>
{
	public required RecordStatus Status { get; init; }
	public required long PersonId { get; init; }
	public required string DisplayName { get; init; }
	public required string CompanyName { get; init; }
	public required bool IsCompany { get; init; }
	public required string Notes { get; init; }

	/// <summary>
	/// The debugger text shows the display name after what the base record shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);

	/// <summary>
	/// Each text column is read with notNull: true and then marked non-null with !, so the required
	/// string properties take the parsed value as they are.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(IdColumn),
			Status = PcLawParser.TryParseRecordStatus(Context, StatusColumn),
			PersonId = Context.TryParseLong(PersonIdColumn),
			DisplayName = Context.TryParseString(DisplayNameColumn, notNull: true)!,
			CompanyName = Context.TryParseString(CompanyNameColumn, notNull: true)!,
			IsCompany = Context.TryParseBool(IsCompanyColumn),
			Notes = Context.TryParseString(NotesColumn, notNull: true)!,
		};

	/// <summary>
	/// Token defaults to an empty token, so a caller may list without being able to cancel.
	/// </summary>
	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ListCommand, Token);
}
