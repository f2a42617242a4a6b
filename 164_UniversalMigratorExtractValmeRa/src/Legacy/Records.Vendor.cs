/*
 * Loads every row of vtwu_records.tvendor into Vendor records: ListAsync passes its query and the
 * private Parser to LegacyParser.ListAsync, and Parser maps each row by column name. The six phone
 * and extension fields go through TryParsePhoneNumber, which turns the placeholder texts
 * "000-000-0000", "1234567890" and "ext" into null. Every other text field goes through
 * TryParseString.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record Vendor : LegacyBase
{
	public required string? GlAccountNumber { get; init; }
	/// <summary>
	/// ReferenceCode is read from idref with TryParseString, not through the ReferenceCode
	/// extension, whose default column is id and which maps the text "null" to null.
	/// </summary>
	public required string? ReferenceCode { get; init; }
	public required string? Title { get; init; }
	public required string? FullName { get; init; }

	/// <summary>
	/// Each work phone has its own extension field, and extensions go through the phone filter too,
	/// so an extension column holding just "ext" reads as null.
	/// </summary>
	public required string? Phone_Work1 { get; init; }
	public required string? Phone_Work1_Extension { get; init; }
	public required string? Phone_Work2 { get; init; }
	public required string? Phone_Work2_Extension { get; init; }
	public required string? Phone_WorkFax { get; init; }
	public required string? Phone_Mobile { get; init; }

	public required string? Email { get; init; }
	public required string? Webpage { get; init; }

	public required string? Street1 { get; init; }
	public required string? Street2 { get; init; }
	public required string? Street3 { get; init; }
	public required string? PostalCode { get; init; }
	public required string? Region { get; init; }
	public required string? Country { get; init; }

	/// <summary>
	/// Filled, in order, from the contact, tax_id and 1099ctrlnum columns.
	/// </summary>
	public required string? Custom_Vendor_PrimaryPointOfContact_Name { get; init; }
	public required string? Custom_Vendor_Tax_IdentificationNumber { get; init; }
	public required string? Custom_Vendor_Account_Number { get; init; }

	/// <summary>
	/// Adds only FullName to what the base builder shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FullName);

	private static Vendor Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		GlAccountNumber = Context.TryParseString("gl_accountctrl"),
		ReferenceCode = Context.TryParseString("idref"),
		Title = Context.TryParseString("firmname"),
		FullName = Context.TryParseString("name"),

		Phone_Work1 = Context.TryParsePhoneNumber("phone1"),
		Phone_Work1_Extension = Context.TryParsePhoneNumber("ext1"),
		Phone_Work2 = Context.TryParsePhoneNumber("phone2"),
		Phone_Work2_Extension = Context.TryParsePhoneNumber("ext2"),
		Phone_WorkFax = Context.TryParsePhoneNumber("fax"),
		Phone_Mobile = Context.TryParsePhoneNumber("cell"),

		Email = Context.TryParseString("email"),
		Webpage = Context.TryParseString("website"),

		Street1 = Context.TryParseString("address1"),
		Street2 = Context.TryParseString("address2"),
		Street3 = Context.TryParseString("address3"),
		PostalCode = Context.TryParseString("zip"),
		Region = Context.TryParseString("state"),
		Country = Context.TryParseString("country"),

		Custom_Vendor_PrimaryPointOfContact_Name = Context.TryParseString("contact"),
		Custom_Vendor_Tax_IdentificationNumber = Context.TryParseString("tax_id"),
		Custom_Vendor_Account_Number = Context.TryParseString("1099ctrlnum"),
	};

	public static IAsyncEnumerable<Vendor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string QueryText = """
			Select *
			From vtwu_records.tvendor
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
	}
}
