/*
 * Reads every row of one legacy client table and turns each into an immutable Client record. Each
 * record holds a person's names, identity details, up to four phones, up to three addresses, and
 * contact details for a point of contact, a spouse and an emergency contact. ListAsync supplies
 * the SELECT text and hands it, with the connection details and the private Parser, to
 * LegacyParser.ListAsync, which returns the results as an IAsyncEnumerable. Parser maps one data
 * row to one record through the DataReaderParserContext helpers. The property names, the Parser
 * assignments and the SQL column aliases all use the same names, so keeping them aligned means
 * changing all three together.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Derives from LegacyRecord&lt;long&gt;, which supplies the Id that Parser fills from the "_Id"
/// column. Every data property is required and init-only, so a Client can only be created with all
/// values given, and its properties cannot be reassigned after construction.
/// </summary>
internal record Client : LegacyRecord<long>
{
	/// <summary>
	/// Parser fills every text property the same way, through TryParseString with TrimRequired set
	/// to true. A new text column that follows that pattern stays consistent with the rest.
	/// </summary>
	public required string Me_Name_First { get; init; }

	public required string Me_Name_Middle { get; init; }

	public required string Me_Name_Last { get; init; }

	public required string Me_Note { get; init; }

	public required string Me_Custom_Nickname { get; init; }

	public required string Me_Custom_Race { get; init; }

	public required string Me_Custom_Gender { get; init; }

	public required string Me_Custom_Language { get; init; }

	/// <summary>
	/// Nullable, matching the result of TryParseDateOnly followed by OldIsNull in Parser.
	/// Me_Custom_DoD and POC_Custom_DoB are typed and read the same way.
	/// </summary>
	public required DateOnly? Me_Custom_DoB { get; init; }

	public required DateOnly? Me_Custom_DoD { get; init; }

	public required string Me_Custom_Ssn { get; init; }

	/// <summary>
	/// The only boolean column, read with TryParseBool. Parser sets it independently of
	/// Me_Custom_DoD, so nothing here ties the flag to the presence of a date of death.
	/// </summary>
	public required bool Me_Custom_Deceased { get; init; }

	public required string Me_Custom_DriversLicense_Number { get; init; }

	public required string Me_Custom_DriversLicense_State { get; init; }

	public required string Me_Custom_Marital_Status { get; init; }

	public required string Me_Email1 { get; init; }

	public required string Me_Email2 { get; init; }

	public required string Me_Phone1 { get; init; }

	public required string Me_Phone1_Ext { get; init; }

	public required string Me_Phone1_Type { get; init; }

	public required string Me_Phone2 { get; init; }

	public required string Me_Phone2_Ext { get; init; }

	public required string Me_Phone2_Type { get; init; }

	public required string Me_Phone3 { get; init; }

	public required string Me_Phone3_Ext { get; init; }

	public required string Me_Phone3_Type { get; init; }

	public required string Me_Phone4 { get; init; }

	public required string Me_Phone4_Ext { get; init; }

	public required string Me_Phone4_Type { get; init; }

	public required string Me_Phone_Sms { get; init; }

	public required string Me_Address1_Type { get; init; }

	public required string Me_Address1_Line1 { get; init; }

	public required string Me_Address1_Line2 { get; init; }

	public required string Me_Address1_City { get; init; }

	public required string Me_Address1_Region { get; init; }

	public required string Me_Address1_Country { get; init; }

	public required string Me_Address1_PostalCode { get; init; }

	public required string Me_Address2_Type { get; init; }

	public required string Me_Address2_Line1 { get; init; }

	public required string Me_Address2_Line2 { get; init; }

	public required string Me_Address2_City { get; init; }

	public required string Me_Address2_Region { get; init; }

	public required string Me_Address2_Country { get; init; }

	public required string Me_Address2_PostalCode { get; init; }

	public required string Me_Address3_Type { get; init; }

	public required string Me_Address3_Line1 { get; init; }

	public required string Me_Address3_Line2 { get; init; }

	public required string Me_Address3_City { get; init; }

	public required string Me_Address3_Region { get; init; }

	/// <summary>
	/// The third address has no Country property, and the SQL selects no Me_Address3_Country
	/// column, so six fields describe it against seven for the first two addresses.
	/// </summary>
	public required string Me_Address3_PostalCode { get; init; }

	/// <summary>
	/// The point-of-contact block holds one phone with extension, one email, a role, an SSN and a
	/// date of birth. The spouse and emergency blocks below likewise carry a single phone and email
	/// each, and no dates.
	/// </summary>
	public required string POC_Name_First { get; init; }

	public required string POC_Name_Last { get; init; }

	public required string POC_Role { get; init; }

	public required string POC_Custom_Ssn { get; init; }

	public required DateOnly? POC_Custom_DoB { get; init; }

	public required string POC_Phone1 { get; init; }

	public required string POC_Phone1_Ext { get; init; }

	public required string POC_Email1 { get; init; }

	public required string Spouse_Name_First { get; init; }

	public required string Spouse_Name_Last { get; init; }

	public required string Spouse_Phone1 { get; init; }

	public required string Spouse_Phone1_Ext { get; init; }

	public required string Spouse_Email1 { get; init; }

	public required string Emergency_Name_First { get; init; }

	public required string Emergency_Name_Last { get; init; }

	public required string Emergency_Phone1 { get; init; }

	public required string Emergency_Phone1_Ext { get; init; }

	public required string Emergency_Email1 { get; init; }

	public required string Emergency_Role { get; init; }

	/// <summary>
	/// Both timestamps are non-nullable and are filled by Context.Created_At and Context.Updated_At
	/// from Columns entries rather than Ordinals, the same route Id takes.
	/// </summary>
	public required DateTime Created_At { get; init; }

	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// Keeps whatever the base builder adds for the debugger display and appends the first, middle
	/// and last name, so a Client can be recognised by name while debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Me_Name_First, Me_Name_Middle, Me_Name_Last);
	 }

	/// <summary>
	/// Handed to LegacyParser.ListAsync as the mapping from a DataReaderParserContext to a new
	/// Client. Because every property is required, the compiler rejects this initializer if any
	/// property is left out, so a new property must get an assignment here.
	/// </summary>
	private static Client Parser(DataReaderParserContext Context)
	{
		// Assignments follow roughly the order of the SELECT list. Id, Created_At and Updated_At
		// are looked up through Columns, while every other value uses an Ordinals entry with a
		// TryParse helper. Dates go through OldIsNull after TryParseDateOnly, and the single flag
		// uses TryParseBool.
		return new()
		{
			Id = Context.Id(Columns.Id),
			Me_Name_First = Context.TryParseString(Ordinals.Me_Name_First, TrimRequired: true),
			Me_Name_Middle = Context.TryParseString(Ordinals.Me_Name_Middle, TrimRequired: true),
			Me_Name_Last = Context.TryParseString(Ordinals.Me_Name_Last, TrimRequired: true),
			Me_Note = Context.TryParseString(Ordinals.Me_Note, TrimRequired: true),
			Me_Custom_Nickname = Context.TryParseString(Ordinals.Me_Custom_Nickname, TrimRequired: true),
			Me_Custom_Race = Context.TryParseString(Ordinals.Me_Custom_Race, TrimRequired: true),
			Me_Custom_Gender = Context.TryParseString(Ordinals.Me_Custom_Gender, TrimRequired: true),
			Me_Custom_Language = Context.TryParseString(Ordinals.Me_Custom_Language, TrimRequired: true),
			Me_Custom_DoB = Context.TryParseDateOnly(Ordinals.Me_Custom_DoB).OldIsNull(),
			Me_Custom_DoD = Context.TryParseDateOnly(Ordinals.Me_Custom_DoD).OldIsNull(),
			Me_Custom_Ssn = Context.TryParseString(Ordinals.Me_Custom_Ssn, TrimRequired: true),
			Me_Custom_DriversLicense_Number = Context.TryParseString(Ordinals.Me_Custom_DriversLicense_Number, TrimRequired: true),
			Me_Custom_DriversLicense_State = Context.TryParseString(Ordinals.Me_Custom_DriversLicense_State, TrimRequired: true),
			Me_Custom_Marital_Status = Context.TryParseString(Ordinals.Me_Custom_Marital_Status, TrimRequired: true),
			Me_Custom_Deceased = Context.TryParseBool(Ordinals.Me_Custom_Deceased),
			Me_Phone1 = Context.TryParseString(Ordinals.Me_Phone1, TrimRequired: true),
			Me_Phone1_Ext = Context.TryParseString(Ordinals.Me_Phone1_Ext, TrimRequired: true),
			Me_Phone1_Type = Context.TryParseString(Ordinals.Me_Phone1_Type, TrimRequired: true),
			Me_Phone2 = Context.TryParseString(Ordinals.Me_Phone2, TrimRequired: true),
			Me_Phone2_Ext = Context.TryParseString(Ordinals.Me_Phone2_Ext, TrimRequired: true),
			Me_Phone2_Type = Context.TryParseString(Ordinals.Me_Phone2_Type, TrimRequired: true),
			Me_Phone3 = Context.TryParseString(Ordinals.Me_Phone3, TrimRequired: true),
			Me_Phone3_Ext = Context.TryParseString(Ordinals.Me_Phone3_Ext, TrimRequired: true),
			Me_Phone3_Type = Context.TryParseString(Ordinals.Me_Phone3_Type, TrimRequired: true),
			Me_Phone4 = Context.TryParseString(Ordinals.Me_Phone4, TrimRequired: true),
			Me_Phone4_Ext = Context.TryParseString(Ordinals.Me_Phone4_Ext, TrimRequired: true),
			Me_Phone4_Type = Context.TryParseString(Ordinals.Me_Phone4_Type, TrimRequired: true),
			Me_Phone_Sms = Context.TryParseString(Ordinals.Me_Phone_Sms, TrimRequired: true),
			Me_Email1 = Context.TryParseString(Ordinals.Me_Email1, TrimRequired: true),
			Me_Email2 = Context.TryParseString(Ordinals.Me_Email2, TrimRequired: true),
			Me_Address1_Type = Context.TryParseString(Ordinals.Me_Address1_Type, TrimRequired: true),
			Me_Address1_Line1 = Context.TryParseString(Ordinals.Me_Address1_Line1, TrimRequired: true),
			Me_Address1_Line2 = Context.TryParseString(Ordinals.Me_Address1_Line2, TrimRequired: true),
			Me_Address1_City = Context.TryParseString(Ordinals.Me_Address1_City, TrimRequired: true),
			Me_Address1_Region = Context.TryParseString(Ordinals.Me_Address1_Region, TrimRequired: true),
			Me_Address1_Country = Context.TryParseString(Ordinals.Me_Address1_Country, TrimRequired: true),
			Me_Address1_PostalCode = Context.TryParseString(Ordinals.Me_Address1_PostalCode, TrimRequired: true),
			Me_Address2_Type = Context.TryParseString(Ordinals.Me_Address2_Type, TrimRequired: true),
			Me_Address2_Line1 = Context.TryParseString(Ordinals.Me_Address2_Line1, TrimRequired: true),
			Me_Address2_Line2 = Context.TryParseString(Ordinals.Me_Address2_Line2, TrimRequired: true),
			Me_Address2_City = Context.TryParseString(Ordinals.Me_Address2_City, TrimRequired: true),
			Me_Address2_Region = Context.TryParseString(Ordinals.Me_Address2_Region, TrimRequired: true),
			Me_Address2_Country = Context.TryParseString(Ordinals.Me_Address2_Country, TrimRequired: true),
			Me_Address2_PostalCode = Context.TryParseString(Ordinals.Me_Address2_PostalCode, TrimRequired: true),
			Me_Address3_Type = Context.TryParseString(Ordinals.Me_Address3_Type, TrimRequired: true),
			Me_Address3_Line1 = Context.TryParseString(Ordinals.Me_Address3_Line1, TrimRequired: true),
			Me_Address3_Line2 = Context.TryParseString(Ordinals.Me_Address3_Line2, TrimRequired: true),
			Me_Address3_City = Context.TryParseString(Ordinals.Me_Address3_City, TrimRequired: true),
			Me_Address3_Region = Context.TryParseString(Ordinals.Me_Address3_Region, TrimRequired: true),
			Me_Address3_PostalCode = Context.TryParseString(Ordinals.Me_Address3_PostalCode, TrimRequired: true),
			POC_Name_First = Context.TryParseString(Ordinals.POC_Name_First, TrimRequired: true),
			POC_Name_Last = Context.TryParseString(Ordinals.POC_Name_Last, TrimRequired: true),
			POC_Role = Context.TryParseString(Ordinals.POC_Role, TrimRequired: true),
			POC_Phone1 = Context.TryParseString(Ordinals.POC_Phone1, TrimRequired: true),
			POC_Phone1_Ext = Context.TryParseString(Ordinals.POC_Phone1_Ext, TrimRequired: true),
			POC_Email1 = Context.TryParseString(Ordinals.POC_Email1, TrimRequired: true),
			POC_Custom_DoB = Context.TryParseDateOnly(Ordinals.POC_Custom_DoB).OldIsNull(),
			POC_Custom_Ssn = Context.TryParseString(Ordinals.POC_Custom_Ssn, TrimRequired: true),
			Spouse_Name_First = Context.TryParseString(Ordinals.Spouse_Name_First, TrimRequired: true),
			Spouse_Name_Last = Context.TryParseString(Ordinals.Spouse_Name_Last, TrimRequired: true),
			Spouse_Phone1 = Context.TryParseString(Ordinals.Spouse_Phone1, TrimRequired: true),
			Spouse_Phone1_Ext = Context.TryParseString(Ordinals.Spouse_Phone1_Ext, TrimRequired: true),
			Spouse_Email1 = Context.TryParseString(Ordinals.Spouse_Email1, TrimRequired: true),
			Emergency_Name_First = Context.TryParseString(Ordinals.Emergency_Name_First, TrimRequired: true),
			Emergency_Name_Last = Context.TryParseString(Ordinals.Emergency_Name_Last, TrimRequired: true),
			Emergency_Role = Context.TryParseString(Ordinals.Emergency_Role, TrimRequired: true),
			Emergency_Email1 = Context.TryParseString(Ordinals.Emergency_Email1, TrimRequired: true),
			Emergency_Phone1 = Context.TryParseString(Ordinals.Emergency_Phone1, TrimRequired: true),
			Emergency_Phone1_Ext = Context.TryParseString(Ordinals.Emergency_Phone1_Ext, TrimRequired: true),
			Created_At = Context.Created_At(Columns.Created_At),
			Updated_At = Context.Updated_At(Columns.Updated_At),
		};
	}

	/// <summary>
	/// Builds the query text and passes the connection string, the caller's connection type,
	/// Parser, the SQL and the token to LegacyParser.ListAsync, returning its sequence unchanged.
	/// With the default token, which cannot be cancelled, the caller gets no way to stop the read
	/// early.
	/// </summary>
	public static IAsyncEnumerable<Client> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Inside this verbatim string each doubled quote becomes one, so every source column is
		// written as a double-quoted identifier, which keeps its exact casing in databases that
		// follow standard SQL quoting. The "_Id" column is aliased to Id, and every other alias
		// repeats its column and property name. There is no WHERE clause, so every row of
		// client_table.tbl is selected.
		string SQL = @"
SELECT
	""_Id"" Id,
	""Me_Name_First"" Me_Name_First,
	""Me_Name_Middle"" Me_Name_Middle,
	""Me_Name_Last"" Me_Name_Last,
	""Me_Note"" Me_Note,
	""Me_Custom_Nickname"" Me_Custom_Nickname,
	""Me_Custom_Race"" Me_Custom_Race,
	""Me_Custom_Gender"" Me_Custom_Gender,
	""Me_Custom_Language"" Me_Custom_Language,
	""Me_Custom_DoB"" Me_Custom_DoB,
	""Me_Custom_DoD"" Me_Custom_DoD,
	""Me_Custom_Ssn"" Me_Custom_Ssn,
	""Me_Custom_DriversLicense_Number"" Me_Custom_DriversLicense_Number,
	""Me_Custom_DriversLicense_State"" Me_Custom_DriversLicense_State,
	""Me_Custom_Marital_Status"" Me_Custom_Marital_Status,
	""Me_Custom_Deceased"" Me_Custom_Deceased,
	""Me_Phone1"" Me_Phone1,
	""Me_Phone1_Ext"" Me_Phone1_Ext,
	""Me_Phone1_Type"" Me_Phone1_Type,
	""Me_Phone2"" Me_Phone2,
	""Me_Phone2_Ext"" Me_Phone2_Ext,
	""Me_Phone2_Type"" Me_Phone2_Type,
	""Me_Phone3"" Me_Phone3,
	""Me_Phone3_Ext"" Me_Phone3_Ext,
	""Me_Phone3_Type"" Me_Phone3_Type,
	""Me_Phone4"" Me_Phone4,
	""Me_Phone4_Ext"" Me_Phone4_Ext,
	""Me_Phone4_Type"" Me_Phone4_Type,
	""Me_Phone_Sms"" Me_Phone_Sms,
	""Me_Email1"" Me_Email1,
	""Me_Email2"" Me_Email2,
	""Me_Address1_Type"" Me_Address1_Type,
	""Me_Address1_Line1"" Me_Address1_Line1,
	""Me_Address1_Line2"" Me_Address1_Line2,
	""Me_Address1_City"" Me_Address1_City,
	""Me_Address1_Region"" Me_Address1_Region,
	""Me_Address1_Country"" Me_Address1_Country,
	""Me_Address1_PostalCode"" Me_Address1_PostalCode,
	""Me_Address2_Type"" Me_Address2_Type,
	""Me_Address2_Line1"" Me_Address2_Line1,
	""Me_Address2_Line2"" Me_Address2_Line2,
	""Me_Address2_City"" Me_Address2_City,
	""Me_Address2_Region"" Me_Address2_Region,
	""Me_Address2_Country"" Me_Address2_Country,
	""Me_Address2_PostalCode"" Me_Address2_PostalCode,
	""Me_Address3_Type"" Me_Address3_Type,
	""Me_Address3_Line1"" Me_Address3_Line1,
	""Me_Address3_Line2"" Me_Address3_Line2,
	""Me_Address3_City"" Me_Address3_City,
	""Me_Address3_Region"" Me_Address3_Region,
	""Me_Address3_PostalCode"" Me_Address3_PostalCode,
	""POC_Name_First"" POC_Name_First,
	""POC_Name_Last"" POC_Name_Last,
	""POC_Role"" POC_Role,
	""POC_Custom_Ssn"" POC_Custom_Ssn,
	""POC_Custom_DoB"" POC_Custom_DoB,
	""POC_Phone1"" POC_Phone1,
	""POC_Phone1_Ext"" POC_Phone1_Ext,
	""POC_Email1"" POC_Email1,
	""Spouse_Name_First"" Spouse_Name_First,
	""Spouse_Name_Last"" Spouse_Name_Last,
	""Spouse_Phone1"" Spouse_Phone1,
	""Spouse_Phone1_Ext"" Spouse_Phone1_Ext,
	""Spouse_Email1"" Spouse_Email1,
	""Emergency_Name_First"" Emergency_Name_First,
	""Emergency_Name_Last"" Emergency_Name_Last,
	""Emergency_Role"" Emergency_Role,
	""Emergency_Email1"" Emergency_Email1,
	""Emergency_Phone1"" Emergency_Phone1,
	""Emergency_Phone1_Ext"" Emergency_Phone1_Ext,
	""Created_At"" Created_At,
	""Updated_At"" Updated_At
FROM client_table.tbl;";
		// Parser is passed as a method group. Any opening of connections or handling of
		// cancellation happens inside LegacyParser.ListAsync, since this method itself opens
		// nothing.
		return LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
