/*
 * Turns each row of a contact query into an immutable Contact record and streams the records to
 * the caller. ListAsync passes the query text from Sql.ContactSelect and the static Parser to
 * LegacyParser.ListAsync, which gives Parser a DataReaderParserContext for each row. Parser reads
 * each column through that context, so column lookup and value conversion happen in the context
 * helpers and not here. ToString and PrintMembers replace the record's generated text form: they
 * write the base members first, then this record's fields as name=value pairs.
 * GetDebuggerDisplayBuilder adds the contact type and name fields to the base debugger view.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal partial record Contact : LegacyBase
{
	/// <summary>
	/// The only property here that is not nullable; Parser gets it by passing the ContactType
	/// column string to Contact_Types.Parse.
	/// </summary>
	public required Contact_Type Contact_Type { get; init; }
	/// <summary>
	/// The id properties below are long? so a row with no reference in a column can carry null
	/// instead of a number.
	/// </summary>
	public required long? ContactCategory_Id { get; init; }
	public required long? VersionId { get; init; }
	public required long? ContactCompany_Id { get; init; }
	public required long? Default_Address_Id { get; init; }
	public required long? Default_Email_Id { get; init; }
	public required long? Default_Fax_Id { get; init; }
	public required long? Default_Web_Address_Id { get; init; }
	public required long? Default_Phone_Id { get; init; }
	public required long? Default_Folder_Id { get; init; }
	public required long? Note_Id { get; init; }
	public required long? Document_Location_Id { get; init; }
	/// <summary>
	/// Every string below is read with IsNameValidationNecessary: true, so any checks that flag
	/// enables apply to each of them.
	/// </summary>
	public required string? ReferenceCode { get; init; }
	public required string? Salutation { get; init; }
	public required string? Prefix { get; init; }
	public required string? Title { get; init; }
	public required string? FirstName { get; init; }
	public required string? MiddleName { get; init; }
	public required string? LastName { get; init; }
	public required string? FullName { get; init; }
	public required string? Suffix { get; init; }
	public required string? Custom_Contact_Nickname { get; init; }
	public required string? Custom_Contact_DriversLicense { get; init; }
	/// <summary>
	/// Parser passes the value through OldIsNull before storing it, so this can differ from the raw
	/// column value.
	/// </summary>
	public required DateTime? Custom_Contact_DateOfBirth { get; init; }
	public required long? Custom_Contact_Currency_Id { get; init; }
	public required string? Custom_Contact_SSN { get; init; }
	/// <summary>
	/// Puts Contact_Type in the Type section of the base debugger display and FirstName, LastName
	/// and FullName together in its Data section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Contact_Type).Data.Add([FirstName, LastName, FullName]);
	/// <summary>
	/// Every member marked required must be set in this initializer or the code does not compile,
	/// so adding a required property means adding a line here. Ids, category, version, folder, note
	/// and audit fields use dedicated context helpers, other longs use TryParseLong, and the column
	/// names come from Sql constants.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Sql.Contact_Id),
		Contact_Type = Contact_Types.Parse(Context.TryParseString(Sql.ContactType, IsNameValidationNecessary: true)),
		ContactCategory_Id = Context.Category_Id(Sql.ContactCategory_Id),
		VersionId = Context.VersionId(Sql.VersionId),
		ContactCompany_Id = Context.TryParseLong(Sql.ContactCompany_Id),
		Default_Address_Id = Context.TryParseLong(Sql.Default_Address_Id),
		Default_Email_Id = Context.TryParseLong(Sql.Default_Email_Id),
		Default_Fax_Id = Context.TryParseLong(Sql.Default_Fax_Id),
		Default_Web_Address_Id = Context.TryParseLong(Sql.Default_Web_Address_Id),
		Default_Phone_Id = Context.TryParseLong(Sql.Default_Phone_Id),
		Default_Folder_Id = Context.DocumentFolder_Id(Sql.DefaultFolder_Id),
		Note_Id = Context.Note_Id(Sql.Note_Id),
		Document_Location_Id = Context.TryParseLong(Sql.Document_Location_Id),
		ReferenceCode = Context.TryParseString(Sql.ReferenceCode, IsNameValidationNecessary: true),
		Prefix = Context.TryParseString(Sql.NewPrefix, IsNameValidationNecessary: true),
		Salutation = Context.TryParseString(Sql.NewSalutation, IsNameValidationNecessary: true),
		Title = Context.TryParseString(Sql.NewTitle, IsNameValidationNecessary: true),
		FirstName = Context.TryParseString(Sql.NewFirstName, IsNameValidationNecessary: true),
		MiddleName = Context.TryParseString(Sql.NewMiddleName, IsNameValidationNecessary: true),
		LastName = Context.TryParseString(Sql.NewLastName, IsNameValidationNecessary: true),
		FullName = Context.TryParseString(Sql.NewLastName, IsNameValidationNecessary: true),
		Suffix = Context.TryParseString(Sql.NewSuffix, IsNameValidationNecessary: true),
		Custom_Contact_Currency_Id = Context.TryParseLong(Sql.Custom_Contact_Currency_Id),
		Custom_Contact_DateOfBirth = Context.TryParseDateTime(Sql.Custom_Contact_DateOfBirth).OldIsNull(),
		Custom_Contact_DriversLicense = Context.TryParseString(Sql.Custom_Contact_DriversLicense, IsNameValidationNecessary: true),
		Custom_Contact_Nickname = Context.TryParseString(Sql.Custom_Contact_Nickname, IsNameValidationNecessary: true),
		Custom_Contact_SSN = Context.TryParseString(Sql.Custom_Contact_SSN, IsNameValidationNecessary: true),
		Created_At = Context.Created_At(Sql.CreatedOn),
		Created_By_Id = Context.Created_By_Id(Sql.CreatedBy_Id),
		Created_OnBehalfOf_Id = Context.Created_OnBehalfOf_Id(Sql.ImportedBy_Id),
		Updated_At = Context.Updated_At(Sql.ModifiedOn),
		Updated_By_Id = Context.Created_By_Id(Sql.CreatedBy_Id)
	};
	/// <summary>
	/// Parser reads columns by their Sql constant names, so this query must return every column
	/// Parser asks for.
	/// </summary>
	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SqlQuery = Sql.ContactSelect;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
	}
	/// <summary>
	/// Builds Type, a space, the members, a space and a closing bracket. For example, if Type gives
	/// "Contact {", the result is "Contact { …members… }".
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(Type);
		builder.Append(Space);
		// This record's PrintMembers always returns true, so the space before the closing bracket
		// is always added.
		if (PrintMembers(builder))
		{
			builder.Append(Space);
		}
		builder.Append(CloseCurlyBracket);
		return builder.ToString();
	}
	/// <summary>
	/// Writes the fields in this order: the base members, then Contact_Type, the ids, the name
	/// strings and the custom fields. Values are separated by commas with no space.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A comma goes in only if the base wrote something, so the text never starts with a stray
		// comma.
		if (base.PrintMembers(builder))
		{
			builder.Append(Comma);
		}
		builder.Append(nameof(Contact_Type));
		builder.Append(Assign);
		builder.Append(Contact_Type.ToString());
		builder.Append(Comma);
		builder.Append(nameof(ContactCategory_Id));
		builder.Append(Assign);
		// Calling ToString on a null long? gives an empty string, so a missing id prints as
		// "ContactCategory_Id=" with nothing after it.
		builder.Append(ContactCategory_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(VersionId));
		builder.Append(Assign);
		builder.Append(VersionId.ToString());
		builder.Append(Comma);
		builder.Append(nameof(ContactCompany_Id));
		builder.Append(Assign);
		builder.Append(ContactCompany_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Default_Address_Id));
		builder.Append(Assign);
		builder.Append(Default_Address_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Default_Email_Id));
		builder.Append(Assign);
		builder.Append(Default_Email_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Default_Fax_Id));
		builder.Append(Assign);
		builder.Append(Default_Fax_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Default_Web_Address_Id));
		builder.Append(Assign);
		builder.Append(Default_Web_Address_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Default_Phone_Id));
		builder.Append(Assign);
		builder.Append(Default_Phone_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Default_Folder_Id));
		builder.Append(Assign);
		builder.Append(Default_Folder_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Note_Id));
		builder.Append(Assign);
		builder.Append(Note_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Document_Location_Id));
		builder.Append(Assign);
		builder.Append(Document_Location_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(ReferenceCode));
		builder.Append(Assign);
		// Strings are appended directly, and StringBuilder appends nothing for a null string, so a
		// null prints the same as an empty one.
		builder.Append(ReferenceCode);
		builder.Append(Comma);
		builder.Append(nameof(Salutation));
		builder.Append(Assign);
		builder.Append(Salutation);
		builder.Append(Comma);
		builder.Append(nameof(Prefix));
		builder.Append(Assign);
		builder.Append(Prefix);
		builder.Append(Comma);
		builder.Append(nameof(Title));
		builder.Append(Assign);
		builder.Append(Title);
		builder.Append(Comma);
		builder.Append(nameof(FirstName));
		builder.Append(Assign);
		builder.Append(FirstName);
		builder.Append(Comma);
		builder.Append(nameof(MiddleName));
		builder.Append(Assign);
		builder.Append(MiddleName);
		builder.Append(Comma);
		builder.Append(nameof(LastName));
		builder.Append(Assign);
		builder.Append(LastName);
		builder.Append(Comma);
		builder.Append(nameof(FullName));
		builder.Append(Assign);
		builder.Append(FullName);
		builder.Append(Comma);
		builder.Append(nameof(Suffix));
		builder.Append(Assign);
		builder.Append(Suffix);
		builder.Append(Comma);
		builder.Append(nameof(Custom_Contact_Nickname));
		builder.Append(Assign);
		builder.Append(Custom_Contact_Nickname);
		builder.Append(Comma);
		builder.Append(nameof(Custom_Contact_DriversLicense));
		builder.Append(Assign);
		builder.Append(Custom_Contact_DriversLicense);
		builder.Append(Comma);
		builder.Append(nameof(Custom_Contact_DateOfBirth));
		builder.Append(Assign);
		// A date of birth uses the current culture's DateTime format, and a null one prints as
		// empty.
		builder.Append(Custom_Contact_DateOfBirth.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Custom_Contact_Currency_Id));
		builder.Append(Assign);
		builder.Append(Custom_Contact_Currency_Id.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Custom_Contact_SSN));
		builder.Append(Assign);
		builder.Append(Custom_Contact_SSN);
		// Returns true without any condition, which tells callers such as ToString that members
		// were written.
		return true;
	}
}
