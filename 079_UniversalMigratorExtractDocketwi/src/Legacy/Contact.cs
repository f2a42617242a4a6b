/*
 * Reads the whole contact table: ListAsync builds one select that names each column after a
 * property, and LegacyParser.ListAsync runs it and turns each row into a record through Parser.
 * The query and Parser both take their column names from nameof, so renaming a property changes
 * the column that is read.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// A client or other contact; its immigration details and its links to other systems are key/value
/// columns that read into their JSON records. Like the user, it reads each column under the name of
/// its property.
/// </summary>
internal record Contact : LegacyRecord<long>
{
	public required string FirstName { get; init; }
	public required string MiddleName { get; init; }
	public required string LastName { get; init; }
	public required string CompanyName { get; init; }
	public required string Email { get; init; }
	public required ContactDataJson? Data { get; init; }
	public required ContactSettingJson? Settings { get; init; }
	public required DateTimeOffset? Created_At { get; init; }
	public required DateTimeOffset? Updated_At { get; init; }

	/// <summary>
	/// Shows the non-blank parts of the first name, last name and company name, joined by spaces;
	/// for "A", "", "B" it shows "A B". The middle name and email are left out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[] { FirstName, LastName, CompanyName }.WhereIsNotBlank().JoinSpace());

	/// <summary>
	/// The ! only silences the nullable warning; a string that is read as null stays null.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		FirstName = Context.TryParseString(nameof(FirstName))!,
		MiddleName = Context.TryParseString(nameof(MiddleName))!,
		LastName = Context.TryParseString(nameof(LastName))!,
		CompanyName = Context.TryParseString(nameof(CompanyName))!,
		Email = Context.Email(nameof(Email)),
		Data = Context.Data<ContactDataJson>(nameof(Data)),
		Settings = Context.Settings<ContactSettingJson>(nameof(Settings)),
		Created_At = Context.Created_At(nameof(Created_At)),
		Updated_At = Context.Updated_At(nameof(Updated_At)),
	};

	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Quoted identifiers keep their exact case, so the table is "Contact" and each column
		// matches its property name letter for letter.
		var CommandText = $"""
			select "{nameof(Id)}", "{nameof(FirstName)}", "{nameof(MiddleName)}", "{nameof(LastName)}", "{nameof(CompanyName)}", "{nameof(Email)}", "{nameof(Data)}", "{nameof(Settings)}", "{nameof(Created_At)}", "{nameof(Updated_At)}"
			from "public"."{nameof(Contact)}"
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
