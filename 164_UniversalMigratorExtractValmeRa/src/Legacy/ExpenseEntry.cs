/*
 * Reads expense transaction rows from the legacy database into ExpenseEntry records. Every
 * property that Parser sets belongs to TransactionBase or one of its bases. This type therefore
 * supplies only the column mapping, the select command and the type name used in ToString.
 * ListAsync hands Parser and the command to LegacyParser.ListAsync, which calls Parser for each
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Threading;
using Microsoft.Data.SqlClient;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record ExpenseEntry : TransactionBase
{
    private static ExpenseEntry Parser(DataReaderParserContext Context)
    {
        // The two locals differ only in case: status is the raw number read from the column, and
        // Status is the mapped value that the record stores.
        var status = Context.TryParseLong(Constants.transactionStatus);
        var Status = TransactionStatuses.Parse(status);

        return new()
        {
            Id               = Context.Id(Constants.idColumn),
            TransactionStatus = Status,
            MatterId         = Context.TryParseLong(Constants.transaction_Matter).DefaultIsNull(0),
            TemplateId       = Context.TryParseLong(Constants.transaction_Template).DefaultIsNull(0),
            LinkedId         = Context.TryParseLong(Constants.transaction_Link).DefaultIsNull(0),
            TimeKeeperReferenceCode = Context.TryParseString(Constants.transaction_Timekeeper),
            IsBillable       = Context.TryParseBool(Constants.transaction_Billable),
            ReferenceCode    = Context.TyrParseId(Constants.transactionReference),
            IsReversed       = Context.TryParseBool(Constants.transaction_Reversed),
            Date             = Context.ESIParseDate(Constants.transactionDate),
            BillNumber       = Context.TyrParseId(Constants.transaction_BillId),
            Subject          = Context.TryParseString(Constants.transaction_Subject),
            Description      = Context.TryParseString(Constants.transaction_Description),
            Total_Override   = Context.TryParseDecimal(Constants.transaction_Total_Override),
            Created_At       = Context.Created_At(Constants.transaction_CreatedAt),
            Created_ById     = Context.TryParseLong(Constants.transaction_Createdby).DefaultIsNull(0),
            Updated_At       = Context.Updated_At(Constants.transaction_UpdatedAt)
        };
    }

    /// <summary>
    /// Adds nothing to the query path: the connection details, Parser, the expense select command
    /// and Token go straight to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<ExpenseEntry> ListAsync(String                  ConnectionString,
                                                            DatabaseConnectionType  ConnectionType,
                                                            CancellationToken       Token = default)
    {
        var CommandText = Constants.selectExpenseEntryCommand;

        return LegacyParser.ListAsync<ExpenseEntry>(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    /// <inheritdoc />
    public override String ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(ExpenseEntry));
        Builder.Append(Constants.space);

        // Unlike the other legacy records shown, PrintMembers here returns whatever the base
        // returns. The space before '}' therefore appears only when the base printed members.
        if (PrintMembers(Builder))
        {
        Builder.Append(' ');
        }

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Adds no members of its own, so the text lists only what TransactionBase and its bases
        // print.
        return base.PrintMembers(builder);
    }
}
