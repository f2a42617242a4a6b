/*
 * Reads invoice line data from a legacy database schema and turns each result row into an
 * immutable InvoiceDetail record. ListAsync builds a query joining invoice-to-matter links with
 * their invoices and transaction types, then hands it with Parser to LegacyParser.ListAsync, which
 * returns the records as an async sequence. Parser reads one row through the
 * DataReaderParserContext and parses the category once, using it both for Category and for the
 * sign of the amount.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.Converters;
using UniversalMigrator.Storage.Logging;
using UniversalMigrator.Storage.Migration;
using UniversalMigrator.Storage.Migration.Storage;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The key holds the invoice id, display order and the raw type code and category strings, while
/// Type and Category hold the parsed forms of those same two strings.
/// </summary>
internal record InvoiceDetail : LegacyRecord<(long InvoiceId, long Id, string Type, string Category)>, IEquatable<InvoiceDetail>
{
    public required long DisplayOrder { get; init; }
    public required TransactionType Type { get; init; }
    public required TransactionCategory Category { get; init; }
    public required (string ClientId, string MatterId, string InvoiceMatter_Invoice_Id) MatterId { get; init; }
    public required DateOnly? Date { get; init; }
    public required long Invoice_Id { get; init; }
    public required decimal? Amount { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static InvoiceDetail Parser(DataReaderParserContext Context)
    {
        var Category = TransactionCategories.Parse(Context.TryParseString(SqlConstants.MatterCategory, true));
        // Receipts take the opposite sign: a stored amount of 150 with category Receipt yields
        // -150, and any other category keeps 150. A null amount stays null, since multiplying a
        // null decimal? gives null.
        var Amount = Context.TryParseDecimal(SqlConstants.InvoiceItem_Amount) * (Category == TransactionCategory.Receipt ? -1 : 1);
        // The query selects NULL for DisplayOrder, so DisplayOrder and the key's second element
        // read a null column on every row. Invoice_Id comes from the link table, but the join
        // condition makes it equal to the key's first element.
        var Result = new InvoiceDetail()
        {
            Id = (Context.TryParseLong(SqlConstants.Invoice_Id), Context.TryParseLong(SqlConstants.DisplayOrder), Context.TryParseString(SqlConstants.TransactionTypeCode, true), Context.TryParseString(SqlConstants.MatterCategory, true)),
            DisplayOrder = Context.TryParseLong(SqlConstants.DisplayOrder),
            Type = TransactionTypes.Parse(Context.TryParseString(SqlConstants.TransactionTypeCode, true)),
            Category = Category,
            MatterId = Context.ParseMatterId(SqlConstants.InvoiceMatter_ClientId, SqlConstants.InvoiceMatter_MatterId, SqlConstants.InvoiceMatter_Invoice_Id),
            Date = Context.ParseDateInt(SqlConstants.ChargeDate),
            Invoice_Id = Context.TryParseLong(SqlConstants.InvoiceMatter_Invoice_Id),
            Amount = Amount
        };
        return Result;
    }

    /// <summary>
    /// Schema is interpolated into every table name after the its_ prefix.
    /// </summary>
    public static IAsyncEnumerable<InvoiceDetail> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
    {
        // Both joins are inner joins, so a link row whose invoice or transaction type code has no
        // match is dropped. An invoice linked to several matters yields one row per link. The date
        // and amount come from the invoice table.
        var SQL = $$"""
        {{SqlConstants.SELECT}}
          its_{{Schema}}.{{SqlConstants.Invoice}}.{{SqlConstants.Invoice_Id}} AS {{SqlConstants.Invoice_Id}},
          NULL AS {{SqlConstants.DisplayOrder}},
          its_{{Schema}}.{{SqlConstants.TransactionType}}.{{SqlConstants.TransactionTypeCode}} AS {{SqlConstants.TransactionTypeCode}},
          its_{{Schema}}.{{SqlConstants.TransactionType}}.{{SqlConstants.MatterCategory}} AS {{SqlConstants.MatterCategory}},
          its_{{Schema}}.{{SqlConstants.InvoiceMatter}}.{{SqlConstants.InvoiceMatter_ClientId}} AS {{SqlConstants.InvoiceMatter_ClientId}},
          its_{{Schema}}.{{SqlConstants.InvoiceMatter}}.{{SqlConstants.InvoiceMatter_MatterId}} AS {{SqlConstants.InvoiceMatter_MatterId}},
          its_{{Schema}}.{{SqlConstants.InvoiceMatter}}.{{SqlConstants.InvoiceMatter_Invoice_Id}} AS {{SqlConstants.InvoiceMatter_Invoice_Id}},
          its_{{Schema}}.{{SqlConstants.Invoice}}.{{SqlConstants.ChargeDate}} AS {{SqlConstants.ChargeDate}},
          its_{{Schema}}.{{SqlConstants.Invoice}}.{{SqlConstants.InvoiceItem_Amount}} AS {{SqlConstants.InvoiceItem_Amount}}
        FROM
          its_{{Schema}}.{{SqlConstants.InvoiceMatter}}
        INNER JOIN  
          its_{{Schema}}.{{SqlConstants.Invoice}} ON its_{{Schema}}.{{SqlConstants.InvoiceMatter}}.{{SqlConstants.InvoiceMatter_Invoice_Id}} = its_{{Schema}}.{{SqlConstants.Invoice}}.{{SqlConstants.Invoice_Id}}
        INNER JOIN  
          its_{{Schema}}.{{SqlConstants.TransactionType}} ON its_{{Schema}}.{{SqlConstants.Invoice}}.{{SqlConstants.TransactionTypeCode}} = its_{{Schema}}.{{SqlConstants.TransactionType}}.{{SqlConstants.TransactionTypeCode}}
        """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
