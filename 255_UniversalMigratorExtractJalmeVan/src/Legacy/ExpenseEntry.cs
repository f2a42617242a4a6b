using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// One immutable row of the ExpenseEntry table. Values are set only once, by Parser, and the
/// unparsed row is kept in Raw_Content alongside the typed fields.
/// </summary>
internal record ExpenseEntry : LegacyBase<long>
{
	#region Public and private properties
	/// <summary>
	/// TINYINT
	/// </summary>
	public required bool IsDeleted { get; init; }
	/// <summary>
	/// TINYINT
	/// </summary>
	public required bool IncludeInterest { get; init; }
	/// <summary>
	/// INT
	/// </summary>
	public required long? ContactId { get; init; }
	/// <summary>
	/// INT
	/// </summary>
	public required long? TemplateId { get; init; }
	/// <summary>
	/// INT
	/// </summary>
	public required long? Custom_ExpenseEntry_VendorId { get; init; }
	/// <summary>
	/// VARCHAR(25)
	/// The ID of the matter the entry is related to
	/// </summary>
	public required string MatterId { get; init; }
	/// <summary>
	/// VARCHAR(50)
	/// The identifier of the invoice the entry is assigned to
	/// </summary>
	public required string InvoiceId { get; init; }
	/// <summary>
	/// INT
	/// </summary>
	public required long? Authorized_By_User_Id { get; init; }
	/// <summary>
	/// INT
	/// The user that made the payment, where applicable
	/// </summary>
	public required long? Paid_By_User_Id { get; init; }
	/// <summary>
	/// TEXT
	/// A subject line for the payment
	/// </summary>
	public required string Subject { get; init; }
	/// <summary>
	/// TEXT
	/// The reference from your financial institution on the statement or transaction for the payment
	/// </summary>
	public required string ReferenceCode { get; init; }
	/// <summary>
	/// DATE
	/// The date the item was authorized
	/// </summary>
	public required DateOnly? Date_Authorized { get; init; }
	/// <summary>
	/// DATE
	/// The date the item paid
	/// </summary>
	public required DateOnly? Date_Paid { get; init; }
	/// <summary>
	/// TEXT
	/// The cheque number used for the payment
	/// </summary>
	public required string Custom_ExpenseEntry_CheckNumber { get; init; }
	/// <summary>
	/// TEXT
	/// Payment method, for example check, credit card etc..
	/// </summary>
	public required string Custom_ExpenseEntry_Method { get; init; }
	/// <summary>
	/// TEXT
	/// Description
	/// </summary>
	public required string Description { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? Total_Override { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? Interest { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? Quantity { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? UnitPrice { get; init; }
	#endregion
	#region Object method overrides
	/// <summary>
	/// Shows the three free-text fields as data, then matter, invoice, contact and template ids as
	/// postfix expressions, in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add([ReferenceCode, Subject, Description]).Postfix.AddExpression(MatterId).Postfix.AddExpression(InvoiceId).Postfix.AddExpression(ContactId).Postfix.AddExpression(TemplateId);
	}
	/// <summary>
	/// Maps one reader row. For the id columns, DefaultIsNull(0) turns a stored 0 into null, so a 0
	/// contact, vendor, template or user id reads as "none" rather than as a reference. Quantity,
	/// UnitPrice and Interest do the same with 0m, so a stored zero and a missing value look alike.
	/// Total_Override has no such mapping, so a stored zero stays zero.
	/// </summary>
	private static ExpenseEntry Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("Id"),
			ContactId = Context.TryParseLong("ContactID").DefaultIsNull(0),
			Custom_ExpenseEntry_VendorId = Context.TryParseLong("Custom_ExpenseEntry_VendorID").DefaultIsNull(0),
			TemplateId = Context.TryParseLong("TemplateId").DefaultIsNull(0),
			MatterId = Context.TryParseString("MatterId", optimizeForStorage: true),
			InvoiceId = Context.TryParseString("InvoiceID", optimizeForStorage: true),
			Authorized_By_User_Id = Context.TryParseLong("Authorized_By_User_ID").DefaultIsNull(0),
			Paid_By_User_Id = Context.TryParseLong("Paid_By_User_ID").DefaultIsNull(0),
			IsDeleted = Context.TryParseBool("IsDeleted"),
			ReferenceCode = Context.TryParseString("ReferenceCode", optimizeForStorage: true),
			Subject = Context.TryParseString("Subject", optimizeForStorage: true),
			// The query names both dates IsShortFormatDate, so each is read by its position: the
			// first is Date_Paid, the last Date_Authorized.
			Date_Paid = Context.TryParseCustomDate(Context.ColumnPositions.IndexOf("IsShortFormatDate")),
			Date_Authorized = Context.TryParseCustomDate(Context.ColumnPositions.LastIndexOf("IsShortFormatDate")),
			Total_Override = Context.TryParseDecimal("Total_Override"),
			Quantity = Context.TryParseDecimal("Quantity").DefaultIsNull(0m),
			UnitPrice = Context.TryParseDecimal("UnitPrice").DefaultIsNull(0m),
			IncludeInterest = !Context.TryParseBool("IncludeInterest"),
			Interest = Context.TryParseDecimal("Interest").DefaultIsNull(0m),
			Custom_ExpenseEntry_CheckNumber = Context.TryParseString("Custom_ExpenseEntry_CheckNumber", optimizeForStorage: true),
			Custom_ExpenseEntry_Method = Context.TryParseString("Custom_ExpenseEntry_Method", optimizeForStorage: true),
			Description = Context.TryParseString("Description", optimizeForStorage: true),
			Raw_Content = Context.TryParseAllValues()
		};
	}
	/// <summary>
	/// Streams all expense entries lazily. Nothing is read until the sequence is enumerated, and
	/// Token is passed through to the reader.
	/// </summary>
	public static IAsyncEnumerable<ExpenseEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sqlQuery = "SELECT Id=r.ExpenseEntryID, ContactID, Custom_ExpenseEntry_VendorID, TemplateId=MatterTemplateID, MatterId, InvoiceID, Authorized_By_User_ID, Paid_By_User_ID, IsDeleted, ReferenceCode, Subject, Date_Paid IsShortFormatDate, Date_Authorized IsShortFormatDate, Total_Override, Quantity, UnitPrice, IncludeInterest=ShouldCalculateInterest, Interest, Custom_ExpenseEntry_CheckNumber, Custom_ExpenseEntry_Method, Description FROM ExpenseEntry r;";
		// Rows whose parsed Id is still the default value are dropped here, so a missing or zero
		// identifier never produces an entry.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlQuery, Token).WhereIdIsNotDefaultAsync();
	}
	#endregion
}
