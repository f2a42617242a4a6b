/*
 * Holds one user row of the source and the code to read it: ListAsync runs the user query through
 * LegacyParser.ListAsync and hands each row to Parser, which fills each property from a single
 * column. Text columns come back trimmed, the three phone numbers are read as decimals, and the
 * four personnel dates go through ParseDateInt. A zero, negative or impossible day number
 * therefore comes out as null rather than failing the row. The record's Id is the trimmed text of
 * the row's id column.
 */
using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One user (timekeeper) of the firm, with the names, numbers and personnel dates that the user
/// agent writes. The login name stands apart in <see cref="Username"/>.
/// </summary>
internal record User : LegacyRecord<string>
{
	public required string? ReferenceCode { get; init; }
	public required string? FullName_Report { get; init; }
	public required string? FullName_Invoice { get; init; }
	public required string? FirstName { get; init; }
	public required string? MiddleInitial { get; init; }
	public required string? LastName { get; init; }
	/// <summary>
	/// Decimal, not text, because Parser reads the column with TryParseDecimal; a decimal holds no
	/// leading zeros, so a number written with them loses them here.
	/// </summary>
	public required decimal? Phone { get; init; }
	public required decimal? Phone_Extension { get; init; }
	public required decimal? Phone_Fax { get; init; }
	/// <summary>
	/// Each of these four dates comes from a yyyyMMdd number through ParseDateInt: 19850704 gives 4
	/// July 1985, while 20231301 (month 13), 0 or a blank column gives null.
	/// </summary>
	public required DateOnly? Custom_User_DateOfBirth { get; init; }
	public required DateOnly? Custom_User_Date_Hired { get; init; }
	public required DateOnly? Custom_User_DateOfTermination { get; init; }
	public required DateOnly? Custom_User_DateOfGraduation { get; init; }
	public required string? Custom_User_Location { get; init; }
	public required string? Custom_User_Department { get; init; }
	public required string? Custom_User_Information_1 { get; init; }
	public required string? Custom_User_Information_2 { get; init; }
	public required string? Custom_User_Information_3 { get; init; }
	public required string? Custom_User_Information_4 { get; init; }
	public required string? Custom_User_Information_5 { get; init; }
	/// <summary>
	/// Kept as the trimmed text of its column, null where the column is null; Parser does not check
	/// it against any category list.
	/// </summary>
	public required string? UserCategoryId { get; init; }

	/// <summary>
	/// Adds the report name to the debugger text that the base record builds, so a user shows by
	/// that name while debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName_Report);

	/// <summary>
	/// Numbers of zero are no numbers, and dates read as numbers (yyyyMMdd) where zero is no date.
	/// </summary>
	private static User Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString(C.Id, TrimResult: true)!,
		ReferenceCode = Context.TryParseString(C.ReferenceCode, TrimResult: true),
		FullName_Report = Context.TryParseString(C.FullName_Report, TrimResult: true),
		FullName_Invoice = Context.TryParseString(C.FullName_Invoice, TrimResult: true),
		FirstName = Context.TryParseString(C.FirstName, TrimResult: true),
		MiddleInitial = Context.TryParseString(C.MiddleInitial, TrimResult: true),
		LastName = Context.TryParseString(C.LastName, TrimResult: true),
		Phone = Context.TryParseDecimal(C.Phone).DefaultIsNull(0m),
		Phone_Extension = Context.TryParseDecimal(C.Phone_Extension).DefaultIsNull(0m),
		Phone_Fax = Context.TryParseDecimal(C.Phone_Fax).DefaultIsNull(0m),
		Custom_User_DateOfBirth = Context.ParseDateInt(C.DateOfBirth),
		Custom_User_Date_Hired = Context.ParseDateInt(C.Date_Hired),
		Custom_User_DateOfTermination = Context.ParseDateInt(C.DateOfTermination),
		Custom_User_DateOfGraduation = Context.ParseDateInt(C.DateOfGraduation),
		Custom_User_Location = Context.TryParseString(C.Location, TrimResult: true),
		Custom_User_Department = Context.TryParseString(C.Department, TrimResult: true),
		Custom_User_Information_1 = Context.TryParseString(C.Information_1, TrimResult: true),
		Custom_User_Information_2 = Context.TryParseString(C.Information_2, TrimResult: true),
		Custom_User_Information_3 = Context.TryParseString(C.Information_3, TrimResult: true),
		Custom_User_Information_4 = Context.TryParseString(C.Information_4, TrimResult: true),
		Custom_User_Information_5 = Context.TryParseString(C.Information_5, TrimResult: true),
		UserCategoryId = Context.TryParseString(C.UserCategoryId, TrimResult: true),
	};

	/// <summary>
	/// Parser turns each row that the user query returns into one record; Token goes on to
	/// LegacyParser.ListAsync so that the read can be stopped.
	/// </summary>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.User_ListAsync, Token);
}
