/*
 * Reads every row of the legacy table tblName_nm and turns each into an immutable Contact record.
 * ListAsync gives a fixed SELECT statement and the private Parser method to
 * LegacyParser.ListAsync, along with the connection string, connection type and cancellation
 * token. Parser builds one Contact from a DataReaderParserContext, looking up each value by column
 * name. The SQL renames or computes some columns, such as id and Active_nm, so the names Parser
 * asks for exist in the result set; the query and the parser must change together. Every property
 * is required, so Parser's object initializer will not compile unless it sets each one.
 */
namespace UniversalMigrator.Extract.Winvantage.Legacy;

using Storage;
using Storage.Legacy;
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// As a record, Contact compares equal to another Contact when all its property values, plus the
/// members it inherits from LegacyRecord&lt;long&gt;, compare equal through each type's own Equals.
/// </summary>
internal record Contact
    : LegacyRecord<long>
{
	/// <summary>
	/// FullName_1 and FullName_2 are declared non-nullable, unlike most of the other text
	/// properties, and Parser reads them from the columns with the same names.
	/// </summary>
	public required String FullName_1 { get; init; }
	public required String FullName_2 { get; init; }
	public required Boolean IsActive { get; init; }
	public required String? ReferenceCode { get; init; }
	public required String? Category { get; init; }
	public required String? Category_Sub { get; init; }
	public required String? FirstName { get; init; }
	public required String? LastName { get; init; }
	public required String? MiddleInit { get; init; }
	public required String? AddressBlock_Bill { get; init; }
	public required String? AddressBlock_Mail { get; init; }
	/// <summary>
	/// Address_1 is filled from the Contact* street, city, state and zip columns, and Address_2
	/// from the Mail* columns. Parser always builds both objects, even when every one of their
	/// columns is empty.
	/// </summary>
	public required PostalAddress Address_1 { get; init; }
	public required PostalAddress Address_2 { get; init; }
	public required String? SortName { get; init; }
	public required String? Attention { get; init; }
	public required String? Email { get; init; }
	public required String? URL { get; init; }
	public required String? Phone_Fax { get; init; }
	public required String? Phone_Cell { get; init; }
	public required String? Phone_Home { get; init; }
	/// <summary>
	/// The numbered phones do not all match their column names: Phone_1 is read from the Phone
	/// column and Phone_2 from Phone_nm, while Phone_3 through Phone_6 come from columns with the
	/// same names.
	/// </summary>
	public required String? Phone_1 { get; init; }
	public required String? Phone_2 { get; init; }
	public required String? Phone_3 { get; init; }
	public required String? Phone_4 { get; init; }
	public required String? Phone_5 { get; init; }
	public required String? Phone_6 { get; init; }
	public required String? Country { get; init; }
	public required String? JobContact { get; init; }
	public required String? Salutation { get; init; }
	public required String? Company { get; init; }
	public required String? Title { get; init; }
	public required String? AddressBlock_H_Bill { get; init; }
	public required String? AddressBlock_H_Mail { get; init; }
	public required String? SpouseName { get; init; }
	public required String? SpouseSSN { get; init; }
	public required DateOnly? SpouseDOB { get; init; }
	public required String? Prefix { get; init; }
	public required DateOnly? DOB { get; init; }
	public required String? SSN_nm { get; init; }
	public required String? ReferalSource { get; init; }
	public required String? NickName { get; init; }
	public required String? LegalName { get; init; }
	public required String? MaritalStatus { get; init; }
	public required String? Gender { get; init; }
	public required String? SSN { get; init; }
	public required String? Suffix { get; init; }
	public required String? DriversLicense { get; init; }
	/// <summary>
	/// Note is read from the Memo column.
	/// </summary>
	public required String? Note { get; init; }
	/// <summary>
	/// Starts from the base record's debugger display, then adds FullName_1 to the data part and
	/// IsActive to the status part.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FullName_1).Status.Add(this.IsActive);
	/// <summary>
	/// Reads each field by the column name that SelectCommand produces. Id comes from the alias id,
	/// which the query maps from Name_Add_nm. IsActive comes from the computed Active_nm, which is
	/// always 1 or 0. If a name here is renamed without the same change to the query, the lookup
	/// will no longer find its column. The two dates pass through OldIsNull with a null DateOnly?
	/// argument before they are stored.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(@"id"),
		IsActive = Context.TryParseBool(@"Active_nm"),
		ReferenceCode = Context.TryParseString(@"ReferenceCode", true),
		FullName_1 = Context.TryParseString(@"FullName_1", true),
		FullName_2 = Context.TryParseString(@"FullName_2", true),
		FirstName = Context.TryParseString(@"FirstName", true),
		MiddleInit = Context.TryParseString(@"MiddleInit", true),
		LastName = Context.TryParseString(@"LastName", true),
		Salutation = Context.TryParseString(@"Salutation", true),
		Title = Context.TryParseString(@"Title", true),
		Prefix = Context.TryParseString(@"Prefix", true),
		SortName = Context.TryParseString(@"SortName", true),
		Attention = Context.TryParseString(@"Attention", true),
		Suffix = Context.TryParseString(@"Suffix", true),
		AddressBlock_Bill = Context.TryParseString(@"AddressBlock_Bill", true),
		AddressBlock_Mail = Context.TryParseString(@"AddressBlock_Mail", true),
		Address_1 = new()
		{
			Street_1 = Context.TryParseString(@"ContactStreet_1", true),
			Street_2 = Context.TryParseString(@"ContactStreet_2", true),
			Street_3 = Context.TryParseString(@"ContactStreet_3", true),
			Street_4 = Context.TryParseString(@"ContactStreet_4", true),
			City = Context.TryParseString(@"ContactCity", true),
			State = Context.TryParseString(@"ContactState", true),
			Zip = Context.TryParseString(@"ContactZip", true)
		},
		Address_2 = new()
		{
			Street_1 = Context.TryParseString(@"MailStreet_1", true),
			Street_2 = Context.TryParseString(@"MailStreet_2", true),
			Street_3 = Context.TryParseString(@"MailStreet_3", true),
			Street_4 = Context.TryParseString(@"MailStreet_4", true),
			City = Context.TryParseString(@"MailCity", true),
			State = Context.TryParseString(@"MailState", true),
			Zip = Context.TryParseString(@"MailZip", true)
		},
		AddressBlock_H_Bill = Context.TryParseString(@"h_AddressBlock_Bill", true),
		AddressBlock_H_Mail = Context.TryParseString(@"h_AddressBlock_Mail", true),
		Phone_1 = Context.TryParseString(@"Phone", true),
		Email = Context.TryParseString(@"EMail", true),
		URL = Context.TryParseString(@"URL", true),
		Phone_Fax = Context.TryParseString(@"Phone_Fax", true),
		Phone_Cell = Context.TryParseString(@"Phone_Cell", true),
		Phone_Home = Context.TryParseString(@"Phone_Home", true),
		Phone_2 = Context.TryParseString(@"Phone_nm", true),
		Phone_3 = Context.TryParseString(@"Phone_3", true),
		Phone_4 = Context.TryParseString(@"Phone_4", true),
		Phone_5 = Context.TryParseString(@"Phone_5", true),
		Phone_6 = Context.TryParseString(@"Phone_6", true),
		Country = Context.TryParseString(@"Country", true),
		Category = Context.TryParseString(@"Category", true),
		Category_Sub = Context.TryParseString(@"Category_Sub", true),
		JobContact = Context.TryParseString(@"JobContact", true),
		Company = Context.TryParseString(@"Company", true),
		SpouseName = Context.TryParseString(@"SpouseName", true),
		SpouseSSN = Context.TryParseString(@"SpouseSSN", true),
		SpouseDOB = Context.TryParseDateOnly(@"SpouseDOB").OldIsNull(default(DateOnly?)),
		DOB = Context.TryParseDateOnly(@"DOB").OldIsNull(default(DateOnly?)),
		SSN_nm = Context.TryParseString(@"SSN_nm", true),
		ReferalSource = Context.TryParseString(@"ReferalSource", true),
		NickName = Context.TryParseString(@"NickName", true),
		LegalName = Context.TryParseString(@"LegalName", true),
		MaritalStatus = Context.TryParseString(@"MaritalStatus", true),
		Gender = Context.TryParseString(@"Gender", true),
		SSN = Context.TryParseString(@"SSN", true),
		DriversLicense = Context.TryParseString(@"DriversLicense", true),
		Note = Context.TryParseString(@"Memo", true)
	};
	/// <summary>
	/// Hands Parser and SelectCommand to LegacyParser.ListAsync and returns its result without
	/// further work. Token defaults to an empty token, so callers that pass none cannot cancel the
	/// listing.
	/// </summary>
	public static IAsyncEnumerable<Contact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The CASE turns the Active_Inactive text into a number for TryParseBool. A value equal to
		// 'Active' gives 1, and anything else gives 0. For example, 'Inactive' gives 0, and NULL
		// also gives 0, because NULL = 'Active' is not true and so falls to ELSE. Square brackets
		// quote each identifier, and the AS aliases set the names that Parser looks up.
		const String SelectCommand = @"SELECT [Name_Add_nm] AS [id], [LastChange_nm], ((CASE WHEN ([Active_Inactive] = 'Active')   THEN  1
    ELSE 0
END)) AS [Active_nm], [OK_Contact_nm], [ReferenceCode], [Category], [Category_Sub], [FirstName], [LastName], [MiddleInit], [AddressBlock_Bill], [AddressBlock_Mail], [ContactStreet_1], [ContactStreet_2], [ContactStreet_3], [ContactStreet_4], [ContactCity], [ContactState], [ContactZip], [MailStreet_1], [MailStreet_2], [MailStreet_3], [MailStreet_4], [MailCity], [MailState], [MailZip], [LegalNameDetails_nm], [SortName], [Attention], [EMail], [URL], [Phone_Fax], [Phone_Cell], [Phone_Home], [Phone], [Phone_nm], [Phone_3], [Phone_4], [Phone_5], [Phone_6], [Country], [JobContact], [Salutation], [Company], [Title], [h_AddressBlock_Bill], [h_AddressBlock_Mail], [SpouseName], [SpouseSSN], [SpouseDOB], [Designation_nm], [FullName_1], [FullName_2], [Prefix], [DOB], [SSN_nm], [ReferalSource], [NickName], [LegalName], [MaritalStatus], [Gender], [SSN], [Suffix], [Notes], [DriversLicense], [Memo] FROM [tblName_nm]";
		// Parser is passed as a delegate, so LegacyParser.ListAsync decides when and how often it
		// runs.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectCommand, Token);
	}
}
