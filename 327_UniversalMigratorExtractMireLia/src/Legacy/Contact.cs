/*
 * Models one row of a legacy contact table and reads such rows from a database connection.
 * ListAsync sends a fixed query to LegacyParser.ListAsync together with the private Parser, which
 * builds one Contact per row by reading named columns from a DataReaderParserContext. Most fields
 * are strings, three postal addresses are assembled from groups of columns, and the date columns
 * become nullable values. Every property is required and init-only, so a Contact is fully set when
 * built and not changed afterwards.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// The inherited Id is filled from the IDX column by Parser through TryParseLong.
/// </summary>
internal record Contact
	: LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }


	public required string ContactCategory { get; init; }


	public required string Prefix { get; init; }


	public required string Salutation { get; init; }


	public required string Title { get; init; }


	public required string FullName { get; init; }


	public required string FirstName { get; init; }


	public required string MiddleName { get; init; }


	public required string LastName { get; init; }


	public required string Suffix { get; init; }


	public required string CompanyName { get; init; }


	public required PostalAddress Address { get; init; }


	public required PostalAddress Address_Birth { get; init; }


	/// <summary>
	/// Parser reads no second street line for the mailing address, so Street_2 here is always the
	/// empty string.
	/// </summary>
	public required PostalAddress Address_Mailing { get; init; }


	public required string Email { get; init; }


	public required string Phone_1 { get; init; }


	public required string Phone_2 { get; init; }


	public required string Phone_Mobile { get; init; }


	public required string Phone_Fax { get; init; }


	public required string Note { get; init; }


	public required string CustomField_SSN { get; init; }


	/// <summary>
	/// The parsed date passes through OldIsNull before it is stored, so this and the death date can
	/// hold null.
	/// </summary>
	public required DateOnly? CustomField_BirthDate { get; init; }


	public required DateOnly? CustomField_DeathDate { get; init; }


	public required string CustomField_Bar { get; init; }


	public required string CustomField_TaxId { get; init; }


	public required string CustomField_Race { get; init; }


	public required string CustomField_Gender { get; init; }


	public required string CustomField_Hair { get; init; }


	public required string CustomField_Height { get; init; }


	public required string CustomField_Weight { get; init; }


	public required string CustomField_Eyes { get; init; }


	public required string CustomField_Office_Rt { get; init; }


	/// <summary>
	/// Created_At and Updated_At come from the CDTE and RDTE columns, also passed through
	/// OldIsNull, so both may be null.
	/// </summary>
	public required DateTime? Created_At { get; init; }


	public required string Created_By { get; init; }


	public required DateTime? Updated_At { get; init; }


	public required string Updated_By { get; init; }


	/// <summary>
	/// Appends FullName to the data of the base debugger display, so a contact shows its inherited
	/// display followed by its full name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FullName);


	#region Parser
	/// <summary>
	/// Maps the current reader row to a new Contact. Every string column goes through
	/// TryParseString with the same true argument, and each column name is a literal that must
	/// match the CONTACT table. A renamed column there has to be changed here too.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("IDX"),
		ReferenceCode = Context.TryParseString("CREF", true),
		ContactCategory = Context.TryParseString("CTGY", true),
		Prefix = Context.TryParseString("PRFX", true),
		Salutation = Context.TryParseString("CSAL", true),
		Title = Context.TryParseString("TTL", true),
		FullName = Context.TryParseString("NAM", true),
		FirstName = Context.TryParseString("FNM", true),
		MiddleName = Context.TryParseString("MNM", true),
		LastName = Context.TryParseString("LNM", true),
		Suffix = Context.TryParseString("SUFX", true),
		CompanyName = Context.TryParseString("COMP", true),
		Address = new()
		{
			Street_1 = Context.TryParseString("ADD_1", true),
			Street_2 = Context.TryParseString("ADD_2", true),
			City = Context.TryParseString("ADD_CTY", true),
			State = Context.TryParseString("ADD_ST", true),
			Zip = Context.TryParseString("ADD_ZIP", true),
		},
		Address_Birth = new()
		{
			Street_1 = Context.TryParseString("BIRTH_ADD_1", true),
			Street_2 = Context.TryParseString("BIRTH_ADD_2", true),
			City = Context.TryParseString("BIRTH_ADD_CTY", true),
			State = Context.TryParseString("BIRTH_ADD_ST", true),
			Zip = Context.TryParseString("BIRTH_ADD_ZIP", true),
		},
		Address_Mailing = new()
		{
			Street_1 = Context.TryParseString("MAIL_ADD_1", true),
			Street_2 = "",
			City = Context.TryParseString("MAIL_ADD_CTY", true),
			State = Context.TryParseString("MAIL_ADD_ST", true),
			Zip = Context.TryParseString("MAIL_ADD_ZIP", true),
		},
		Email = Context.TryParseString("EADD", true),
		Phone_1 = Context.TryParseString("PH1", true),
		Phone_2 = Context.TryParseString("PH2", true),
		Phone_Mobile = Context.TryParseString("CEL", true),
		Phone_Fax = Context.TryParseString("FAX", true),
		Note = Context.TryParseString("NTE", true),
		CustomField_SSN = Context.TryParseString("SSN", true),
		CustomField_BirthDate = Context.TryParseDateOnly("BIRTH_DT").OldIsNull(),
		CustomField_DeathDate = Context.TryParseDateOnly("DATHDT").OldIsNull(),
		CustomField_Bar = Context.TryParseString("BAR_NO", true),
		CustomField_TaxId = Context.TryParseString("TAXID", true),
		CustomField_Race = Context.TryParseString("RACE", true),
		CustomField_Gender = Context.TryParseString("SEX", true),
		CustomField_Hair = Context.TryParseString("HAIR", true),
		CustomField_Height = Context.TryParseString("HGT", true),
		CustomField_Weight = Context.TryParseString("WGT", true),
		CustomField_Eyes = Context.TryParseString("EYES", true),
		CustomField_Office_Rt = Context.TryParseString("OFF_RT", true),
		Created_At = Context.TryParseDateTime("CDTE").OldIsNull(),
		Created_By = Context.TryParseString("CUSR", true),
		Updated_At = Context.TryParseDateTime("RDTE").OldIsNull(),
		Updated_By = Context.TryParseString("RUSR", true),
	};
	/// <summary>
	/// Returns the sequence from LegacyParser.ListAsync directly without awaiting it, so this
	/// method is not itself async. The connection string, connection type and cancellation token
	/// are passed on unchanged, with Parser supplied for each row.
	/// </summary>
	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Selects every column and every row of CONTACT, with no filter or ordering, and Parser
		// picks out the columns it needs by name.
		var sql = "SELECT * FROM CONTACT";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
	#endregion
}
