// The text of these tables (the query texts and the column names of the contact address, e-mail,
// phone and company note results) is not in this repository: each member gives its own name.
namespace UniversalMigrator.Extract.ActCrm.Legacy;

/// <summary>
/// The column names of one result; the readers below take the key, type and owner columns from it.
/// </summary>
internal sealed record ColumnNameSet
{
	public string Id => nameof(Id);
	public string TypeId => nameof(TypeId);
	public string PersonId => nameof(PersonId);
	public string CompanyId => nameof(CompanyId);
	public string NoteId => nameof(NoteId);
	public string Value => nameof(Value);
	public string Country => nameof(Country);
	public string Street1 => nameof(Street1);
	public string Street2 => nameof(Street2);
	public string Street3 => nameof(Street3);
	public string City => nameof(City);
	public string Region => nameof(Region);
	public string PostalCode => nameof(PostalCode);
}

/// <summary>
/// Readers of the key, type and owner columns of a row, by the names that its column set gives.
/// </summary>
internal static class ColumnNameSetExtensions
{
	public static Guid TryParseGuid(this DataReaderParserContext Context, ColumnNameSet Columns) => Context.TryParseGuid(Columns.Id);
	public static Guid TypeId(this DataReaderParserContext Context, ColumnNameSet Columns) => Context.TypeId(Columns.TypeId);
	public static Guid PersonId(this DataReaderParserContext Context, ColumnNameSet Columns) => Context.PersonId(Columns.PersonId);
	public static Guid CompanyId(this DataReaderParserContext Context, ColumnNameSet Columns) => Context.CompanyId(Columns.CompanyId);
	public static Guid NoteId(this DataReaderParserContext Context, ColumnNameSet Columns) => Context.NoteId(Columns.NoteId);
}

internal partial record ContactPostalAddress
{
	private static ColumnNameSet contactpostaladdress_ColumnNames { get; } = new();
	private const string contactpostaladdress_Query = nameof(contactpostaladdress_Query);
}

internal partial record ContactEmailAddress
{
	private static ColumnNameSet contactemailaddress_ColumnNames { get; } = new();
	private const string contactemailaddress_Query = nameof(contactemailaddress_Query);
}

internal partial record ContactPhoneNumber
{
	private static ColumnNameSet contactphonenumber_ColumnNames { get; } = new();
	private const string contactphonenumber_Query = nameof(contactphonenumber_Query);
}

internal partial record CompanyNote
{
	private static ColumnNameSet companynote_ColumnNames { get; } = new();
	private const string companynote_Query = nameof(companynote_Query);
}
