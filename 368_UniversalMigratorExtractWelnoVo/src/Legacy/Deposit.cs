/*
 * Lists deposit records from Dep_Rec as Deposit records holding the id, code, subject, bank
 * account id, amount and deposit date. ListAsync passes the select text and the private Parser
 * delegate to LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.IO;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

#pragma warning disable IDE0058
namespace UniversalMigrator.Extract.WelnoVo.Legacy;

record Deposit : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string BankAccountId { get; init; }

    /// <summary>
    /// Kept as a decimal rather than a floating-point type, so the amount keeps its exact decimal
    /// digits.
    /// </summary>
    public required decimal Amount { get; init; }

    /// <summary>
    /// Date is the only nullable member; Parser passes the parsed Deposit_Rec_Dt through
    /// OldIsNull(null), whose result may be null.
    /// </summary>
    public required System.DateOnly? Date { get; init; }

    /// <summary>
    /// The debugger view shows only the code and subject; the amount, date and account are not
    /// included.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[]{ReferenceCode, Subject});

    private static Deposit Parser(DataReaderParserContext Context)
    {
        var Return = new Deposit()
        {
            Id = Context.TryParseString("Deposit_Rec_ID", true),
            ReferenceCode = Context.TryParseString("Deposit_Rec_Cd", true),
            Subject = Context.TryParseString("Subject", true),
            BankAccountId = Context.TryParseString("Bank_Account_ID", true),
            Amount = Context.TryParseDecimal("Deposit_Rec_Amt"),
            Date = Context.TryParseDateOnly("Deposit_Rec_Dt").OldIsNull(null),
        };
        return Return;
    }

    public static IAsyncEnumerable<Deposit> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = @"select
Dep_Rec.Deposit_Rec_ID,
Dep_Rec.Deposit_Rec_Cd,
Dep_Rec.Subject,
Dep_Rec.Bank_Account_ID,
Dep_Rec.Deposit_Rec_Amt,
Dep_Rec.Deposit_Rec_Dt
from Dep_Rec";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
