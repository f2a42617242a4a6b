/*
 * Streams client rows from a legacy SQL Server database and maps each one into an immutable Client
 * record. ListAsync passes the static Parser to LegacyParser.ListAsync as a delegate, and that
 * delegate builds one Client from each row's columns. The debugger display adds the person's name
 * parts after the base text.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;
/// <summary>
/// Clients
/// </summary>
record Client : LegacyBase
{
	/// <summary>
	/// Client Status
	/// </summary>
	public required ClientStatus Status {get; init;}
	/// <summary>
	/// FullName is read through ParseString rather than TryParseString, unlike the other name
	/// parts. Street1 is the only other column read this way.
	/// </summary>
	public required string FullName {get; init;}
	public required string FirstName {get; init;}
	public required string LastName {get; init;}
	public required string MiddleName {get; init;}
	public required string Prefix {get; init;}
	/// <summary>
	/// The phone columns are copied as raw strings, with no formatting or checks applied.
	/// </summary>
	public required string Phone_Main {get; init;}
	public required string Phone_MainExtension {get; init;}
	public required string Phone_1 {get; init;}
	public required string Phone_Mobile {get; init;}
	public required string Phone_Fax_1 {get; init;}
	public required string Phone_Fax_2 {get; init;}
	public required string Email {get; init;}
	public required string WebAddress {get; init;}
	public required string Street1 {get; init;}
	public required string Street2 {get; init;}
	public required string City {get; init;}
	public required string Region {get; init;}
	public required string PostalCode {get; init;}
	public required string Country {get; init;}
	public required string Memo {get; init;}
	/// <summary>
	/// FeeScheduleId is kept as the raw string key. It is not resolved to a fee schedule object
	/// here.
	/// </summary>
	public required string FeeScheduleId {get; init;}
	/// <summary>
	/// Client Since
	/// </summary>
	public required DateOnly? Custom_Contact_ClientSince {get; init;}
	/// <summary>
	/// Joint Invoice (Checkbox)
	/// </summary>
	public required bool Custom_Contact_JointInvoice {get; init;}
	/// <summary>
	/// Prefers E-Mail Invoices (Checkbox)
	/// </summary>
	public required bool Custom_Contact_EmailInvoice {get; init;}
	/// <summary>
	/// Other 1
	/// </summary>
	public required string Custom_Contact_Other1 {get; init;}
	/// <summary>
	/// Other 2
	/// </summary>
	public required string Custom_Contact_Other2 {get; init;}
	/// <summary>
	/// Other 3
	/// </summary>
	public required string Custom_Contact_Other3 {get; init;}
	/// <summary>
	/// Other 4
	/// </summary>
	public required string Custom_Contact_Other4 {get; init;}
	/// <summary>
	/// Other 5
	/// </summary>
	public required string Custom_Contact_Other5 {get; init;}
	/// <summary>
	/// These three ids are kept as raw strings, just like FeeScheduleId.
	/// </summary>
	public required string Custom_Contact_PaymentTerm_Id {get; init;}
	public required string Custom_Contact_Currency_Id {get; init;}
	public required string Created_By_Id {get; init;}

	/// <summary>
	/// Calls the base builder first, so its output leads. Then it adds first, middle and last name,
	/// in that order, as one data entry.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([FirstName, MiddleName, LastName]);

	/// <summary>
	/// Id and Updated_At are set here but declared on LegacyBase, so every base member that each
	/// row fills is listed in this one initializer. The `!` operators only silence nullable
	/// warnings. ClientSince goes through OldIsNull before it is stored in the nullable date. The
	/// two checkbox columns go through TryParseBool into plain bools.
	/// </summary>
	static Client Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString(ClientColumns.Id, true)!,
		Status = ClientStatuses.TryParse(Context.TryParseString(ClientColumns.Status, true)!),
		Prefix = Context.TryParseString(ClientColumns.Prefix, true)!,
		FullName = Context.ParseString(ClientColumns.FullName, true)!,
		FirstName = Context.TryParseString(ClientColumns.FirstName, true)!,
		MiddleName = Context.TryParseString(ClientColumns.MiddleName, true)!,
		LastName = Context.TryParseString(ClientColumns.LastName, true)!,
		Phone_Main = Context.TryParseString(ClientColumns.Phone_Main, true)!,
		Phone_MainExtension = Context.TryParseString(ClientColumns.Phone_MainExtension, true)!,
		Phone_1 = Context.TryParseString(ClientColumns.Phone_1, true)!,
		Phone_Mobile = Context.TryParseString(ClientColumns.Phone_Mobile, true)!,
		Phone_Fax_1 = Context.TryParseString(ClientColumns.Phone_Fax_1, true)!,
		Phone_Fax_2 = Context.TryParseString(ClientColumns.Phone_Fax_2, true)!,
		Email = Context.TryParseString(ClientColumns.Email, true)!,
		WebAddress = Context.TryParseString(ClientColumns.WebAddress, true)!,
		Street1 = Context.ParseString(ClientColumns.Street1, true)!,
		Street2 = Context.TryParseString(ClientColumns.Street2, true)!,
		City = Context.TryParseString(ClientColumns.City, true)!,
		Region = Context.TryParseString(ClientColumns.Region, true)!,
		PostalCode = Context.TryParseString(ClientColumns.PostalCode, true)!,
		Country = Context.TryParseString(ClientColumns.Country, true)!,
		Memo = Context.TryParseString(ClientColumns.Memo, true)!,
		FeeScheduleId = Context.TryParseString(ClientColumns.FeeScheduleId, true)!,
		Custom_Contact_ClientSince = Context.TryParseDateOnly(ClientColumns.ClientSince).OldIsNull(),
		Custom_Contact_JointInvoice = Context.TryParseBool(ClientColumns.JointInvoice),
		Custom_Contact_EmailInvoice = Context.TryParseBool(ClientColumns.EmailInvoice),
		Custom_Contact_Other1 = Context.TryParseString(ClientColumns.Other1, true)!,
		Custom_Contact_Other2 = Context.TryParseString(ClientColumns.Other2, true)!,
		Custom_Contact_Other3 = Context.TryParseString(ClientColumns.Other3, true)!,
		Custom_Contact_Other4 = Context.TryParseString(ClientColumns.Other4, true)!,
		Custom_Contact_Other5 = Context.TryParseString(ClientColumns.Other5, true)!,
		Custom_Contact_PaymentTerm_Id = Context.TryParseString(ClientColumns.PaymentTermId, true)!,
		Custom_Contact_Currency_Id = Context.TryParseString(ClientColumns.CurrencyId, true)!,
		Created_By_Id = Context.TryParseString(ClientColumns.CreatedById, true)!,
		Updated_At = Context.Updated_At(ClientColumns.UpdatedAt),
	};

	/// <summary>
	/// Token defaults to CancellationToken.None. It, the connection settings and Parser are passed
	/// unchanged to LegacyParser.ListAsync.
	/// </summary>
	public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// SELECT * returns every column, and Parser picks out the ones it needs by their
		// ClientColumns names. WITH(NOLOCK) is a SQL Server hint that reads without taking shared
		// locks, so uncommitted rows can appear. Only rows with Assoc equal to 1 are returned.
		const string Query = @"SELECT * FROM [Client] WITH(NOLOCK) WHERE [Assoc]=1";
		return LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
