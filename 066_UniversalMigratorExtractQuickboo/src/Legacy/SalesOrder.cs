/*
 * Reads the sales_orders table of a legacy QuickBooks database and turns each row into an
 * immutable SalesOrder record. ListAsync sends the fixed SELECT text and the caller's connection
 * settings to LegacyParser.ListAsync, handing over Parser as the step that maps one reader context
 * to one record. Parser fills every required member from its column, passing decimals and dates
 * through extension helpers. The debugger display override adds identifying numbers to whatever
 * the base record shows. The SELECT list, Parser's initializer and the property list must be kept
 * in step.
 */
#pragma warning disable IDE0130
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;
#pragma warning restore IDE0130

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal partial record SalesOrder : LegacyBase
{
    #region Debugging

    /// <summary>
    /// Extends the base display rather than replacing it. The three document numbers go into the
    /// data section in the order ReferenceCode, InvoiceNumber, PONumber. The class id and then the
    /// customer id are appended to the postfix. Each step is chained onto the result of the base
    /// call, so the base entries stay in front.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
            =>
            base.GetDebuggerDisplayBuilder(Builder)
                    .Data.Add(ReferenceCode,
                              InvoiceNumber,
                              PONumber)
                    .Postfix.AddExpression(Class_Id)
                    .Postfix.AddExpression(CustomerId);

    #endregion
    #region Parsing

    /// <summary>
    /// Has no WHERE or ORDER BY, so each call reads every row of sales_orders in whatever order the
    /// database yields them. Every selected column has exactly one assignment in Parser. When
    /// adding or removing a column here, change its Parser line and its property at the same time.
    /// </summary>
    const string LEGACY_QUERY_SELECT = """
                                       SELECT sales_order_id,
                                              sales_order_terms_id,
                                              is_manually_closed,
                                              is_fully_invoiced,
                                              is_to_be_printed,
                                              is_to_be_emailed,
                                              is_tax_included,
                                              is_vat_included,
                                              invoice_num,
                                              reference_num,
                                              po_num,
                                              customer_id,
                                              class_id,
                                              template_id,
                                              sales_rep_id,
                                              currency_id,
                                              ship_method,
                                              subtotal,
                                              total_amount,
                                              total_amount_home_currency,
                                              date_transaction,
                                              date_due,
                                              date_shipped,
                                              sales_tax_percent,
                                              sales_tax_total,
                                              exchange_rate,
                                              notes,
                                              bill_addr_1,
                                              bill_addr_2,
                                              bill_addr_3,
                                              bill_addr_4,
                                              bill_addr_5,
                                              bill_addr_city,
                                              bill_addr_state,
                                              bill_addr_province,
                                              bill_addr_county,
                                              bill_addr_postalcode,
                                              bill_addr_country,
                                              bill_addr_note,
                                              ship_addr_1,
                                              ship_addr_2,
                                              ship_addr_3,
                                              ship_addr_4,
                                              ship_addr_5,
                                              ship_addr_city,
                                              ship_addr_state,
                                              ship_addr_province,
                                              ship_addr_county,
                                              ship_addr_postalcode,
                                              ship_addr_country,
                                              ship_addr_note,
                                              created_at,
                                              updated_at
                                         FROM sales_orders
                                       """;

    /// <summary>
    /// Builds one record from the current row. Every member is declared required, so the object
    /// initializer must set each one, and a new property will not compile until a line is added
    /// here. Strings and flags come straight from the TryParse helpers. The six decimal columns
    /// pass through DefaultIsNull with 0, and the three dates pass through OldIsNull, before
    /// landing in nullable properties. Some columns map to renamed members: sales_order_terms_id
    /// feeds Terms_Id, reference_num feeds ReferenceCode, and the bill_addr_ and ship_addr_ columns
    /// feed the Billing_ and Ship_ members.
    /// </summary>
    private static SalesOrder Parser (DataReaderParserContext Context)
            =>
            new()
            {
                Id = Context.Id(sales_order_id),
                Terms_Id = Context.TryParseString(sales_order_terms_id),
                IsManuallyClosed = Context.TryParseBool(is_manually_closed),
                IsFullyInvoiced = Context.TryParseBool(is_fully_invoiced),
                IsToBePrinted = Context.TryParseBool(is_to_be_printed),
                IsToBeEmailed = Context.TryParseBool(is_to_be_emailed),
                IsTaxIncluded = Context.TryParseBool(is_tax_included),
                IsVatIncluded = Context.TryParseBool(is_vat_included),
                InvoiceNumber = Context.TryParseString(invoice_num),
                ReferenceCode = Context.TryParseString(reference_num),
                PONumber = Context.TryParseString(po_num),
                CustomerId = Context.TryParseString(customer_id),
                Class_Id = Context.TryParseString(class_id),
                TemplateId = Context.TryParseString(template_id),
                SalesRepId = Context.TryParseString(sales_rep_id),
                CurrencyId = Context.TryParseString(currency_id),
                ShipMethod = Context.TryParseString(ship_method),
                SubTotal = Context.TryParseDecimal(subtotal).DefaultIsNull(0),
                TotalAmount = Context.TryParseDecimal(total_amount).DefaultIsNull(0),
                TotalAmount_HomeCurrency = Context.TryParseDecimal(total_amount_home_currency).DefaultIsNull(0),
                DateTransaction = Context.TryParseDateOnly(date_transaction).OldIsNull(),
                DateDue = Context.TryParseDateOnly(date_due).OldIsNull(),
                DateShipped = Context.TryParseDateOnly(date_shipped).OldIsNull(),
                SalesTaxPercnt = Context.TryParseDecimal(sales_tax_percent).DefaultIsNull(0),
                SalesTaxTotal = Context.TryParseDecimal(sales_tax_total).DefaultIsNull(0),
                ExchangeRate = Context.TryParseDecimal(exchange_rate).DefaultIsNull(0),
                Notes = Context.TryParseString(notes),
                Billing_Street_1 = Context.TryParseString(bill_addr_1),
                Billing_Street_2 = Context.TryParseString(bill_addr_2),
                Billing_Street_3 = Context.TryParseString(bill_addr_3),
                Billing_Street_4 = Context.TryParseString(bill_addr_4),
                Billing_Street_5 = Context.TryParseString(bill_addr_5),
                Billing_City = Context.TryParseString(bill_addr_city),
                Billing_State = Context.TryParseString(bill_addr_state),
                Billing_Province = Context.TryParseString(bill_addr_province),
                Billing_County = Context.TryParseString(bill_addr_county),
                Billing_PostalCode = Context.TryParseString(bill_addr_postalcode),
                Billing_Country = Context.TryParseString(bill_addr_country),
                Billing_Note = Context.TryParseString(bill_addr_note),
                Ship_Street_1 = Context.TryParseString(ship_addr_1),
                Ship_Street_2 = Context.TryParseString(ship_addr_2),
                Ship_Street_3 = Context.TryParseString(ship_addr_3),
                Ship_Street_4 = Context.TryParseString(ship_addr_4),
                Ship_Street_5 = Context.TryParseString(ship_addr_5),
                Ship_City = Context.TryParseString(ship_addr_city),
                Ship_State = Context.TryParseString(ship_addr_state),
                Ship_Province = Context.TryParseString(ship_addr_province),
                Ship_County = Context.TryParseString(ship_addr_county),
                Ship_PostalCode = Context.TryParseString(ship_addr_postalcode),
                Ship_Country = Context.TryParseString(ship_addr_country),
                Ship_Note = Context.TryParseString(ship_addr_note),
                Created_At = Context.Created_At(created_at),
                Updated_At = Context.Updated_At(updated_at),
            };

    /// <summary>
    /// The token defaults to an uncancellable one, so callers that omit it cannot stop the read.
    /// The sequence returned is the one LegacyParser.ListAsync produces, with no filtering or
    /// reshaping added here.
    /// </summary>
    public static IAsyncEnumerable<SalesOrder> ListAsync (string               ConnectionString,
                                                          DatabaseConnectionType ConnectionType,
                                                          CancellationToken    Token = default)
    {
        var sql = LEGACY_QUERY_SELECT;

        // The query text is passed unchanged, with no parameters, so the result covers the whole
        // table.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion
    #region Members

    /// <summary>
    /// The three document numbers are nullable strings taken as read from reference_num,
    /// invoice_num and po_num. The debugger display shows them first.
    /// </summary>
    public required string? ReferenceCode { get; init; }
    public required string? InvoiceNumber { get; init; }
    public required string? PONumber { get; init; }
    /// <summary>
    /// Status and delivery flags are non-nullable, and each is filled by TryParseBool from the is_
    /// column of matching meaning.
    /// </summary>
    public required bool IsManuallyClosed { get; init; }
    public required bool IsFullyInvoiced { get; init; }
    public required bool IsToBePrinted { get; init; }
    public required bool IsToBeEmailed { get; init; }
    public required bool IsTaxIncluded { get; init; }
    public required bool IsVatIncluded { get; init; }
    /// <summary>
    /// The transaction, due and ship dates are each passed through OldIsNull in Parser before being
    /// stored.
    /// </summary>
    public required DateOnly? DateTransaction { get; init; }
    public required DateOnly? DateDue { get; init; }
    public required DateOnly? DateShipped { get; init; }
    /// <summary>
    /// Links to other legacy records are kept as string ids, not resolved objects. Terms_Id is read
    /// from sales_order_terms_id rather than a terms_id column.
    /// </summary>
    public required string? CustomerId { get; init; }
    public required string? Class_Id { get; init; }
    public required string? TemplateId { get; init; }
    public required string? Terms_Id { get; init; }
    public required string? SalesRepId { get; init; }
    public required string? CurrencyId { get; init; }
    public required string? ShipMethod { get; init; }
    /// <summary>
    /// All six amount fields share one rule: Parser reads each from its decimal column and runs it
    /// through DefaultIsNull with 0.
    /// </summary>
    public required decimal? SubTotal { get; init; }
    /// <summary>
    /// Filled from sales_tax_percent, and any code that refers to this member must use the spelling
    /// SalesTaxPercnt.
    /// </summary>
    public required decimal? SalesTaxPercnt { get; init; }
    public required decimal? SalesTaxTotal { get; init; }
    /// <summary>
    /// Read from exchange_rate as stored. No conversion between TotalAmount and
    /// TotalAmount_HomeCurrency is done in this record; both come from their own columns.
    /// </summary>
    public required decimal? ExchangeRate { get; init; }
    public required decimal? TotalAmount { get; init; }
    public required decimal? TotalAmount_HomeCurrency { get; init; }
    /// <summary>
    /// Free text from the notes column, stored as read.
    /// </summary>
    public required string? Notes { get; init; }
    /// <summary>
    /// The billing address has five street lines, from bill_addr_1 to bill_addr_5, followed by
    /// city, state, province, county, postal code, country and note, each a nullable string.
    /// </summary>
    public required string? Billing_Street_1 { get; init; }
    public required string? Billing_Street_2 { get; init; }
    public required string? Billing_Street_3 { get; init; }
    public required string? Billing_Street_4 { get; init; }
    public required string? Billing_Street_5 { get; init; }
    public required string? Billing_City { get; init; }
    public required string? Billing_State { get; init; }
    public required string? Billing_Province { get; init; }
    public required string? Billing_County { get; init; }
    public required string? Billing_PostalCode { get; init; }
    public required string? Billing_Country { get; init; }
    public required string? Billing_Note { get; init; }
    /// <summary>
    /// The shipping address uses the same layout as billing, filled from the matching ship_addr_
    /// columns.
    /// </summary>
    public required string? Ship_Street_1 { get; init; }
    public required string? Ship_Street_2 { get; init; }
    public required string? Ship_Street_3 { get; init; }
    public required string? Ship_Street_4 { get; init; }
    public required string? Ship_Street_5 { get; init; }
    public required string? Ship_City { get; init; }
    public required string? Ship_State { get; init; }
    public required string? Ship_Province { get; init; }
    public required string? Ship_County { get; init; }
    public required string? Ship_PostalCode { get; init; }
    public required string? Ship_Country { get; init; }
    public required string? Ship_Note { get; init; }

    #endregion
}
