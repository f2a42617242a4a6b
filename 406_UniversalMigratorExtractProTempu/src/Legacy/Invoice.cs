/*
 * Lists invoices from the legacy LTINV table as Invoice records keyed by InvoiceID. ListAsync
 * gives a fixed query and Parser to LegacyParser, which maps each row by column position.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProTempus.Legacy;

internal record Invoice : LegacyRecord<long>
{
	public required string Contact_Id { get; init; }
	public required long ReferenceCode { get; init; }
	public required DateTime? InvoiceDate { get; init; }
	public required decimal InvoiceAmount { get; init; }
	public required DateTime? Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Debugger text shows the invoice date, followed by the contact id.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(InvoiceDate).Postfix.Add(Contact_Id);
	}

	static Invoice Parser(global::System.Data.DataReaderParserContext Context)
	{
		return new Invoice
		{
			Id = Context.TryParseLong(0),
			ReferenceCode = Context.TryParseLong(1),
			Contact_Id = Context.TryParseString(2, true),
			InvoiceDate = Context.TryParseDateTime(3).OldIsNull(default(DateTime?)),
			InvoiceAmount = Context.TryParseDecimal(4),
			Updated_At = Context.TryParseTimeStampToDateTime(5).OldIsNull(default(DateTime?)),
		};
	}

	public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Column order here fixes the ordinals Parser reads, from Id at 0 to Updated_At at 5.
		var RawQuery = "SELECT InvoiceID as Id, ReferenceCode AS Reference_Code, ContactID AS Contact_Id, InvoiceDate AS InvoiceDate, InvoiceAmount AS Invoice_Amount, [Timestamp] As Updated_At FROM LTINV";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, RawQuery, Token);
	}
}
