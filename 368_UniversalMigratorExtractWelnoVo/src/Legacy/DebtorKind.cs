/*
 * Lists borrower kinds from Bor_Kind as DebtorKind records with an id, code, subject and deletion
 * flag. ListAsync hands the query and the private Parser delegate to LegacyParser.ListAsync.
 */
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

record DebtorKind : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    /// <summary>
    /// Read from Delete_Fl; the query does not filter on it, so rows flagged as deleted are still
    /// listed, and acting on the flag is left to users of the record.
    /// </summary>
    public required bool IsDeleted { get; init; }

    /// <summary>
    /// The debugger view shows only the code and subject, so a deleted kind looks the same as a
    /// live one there.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[]{ReferenceCode, Subject});

    private static DebtorKind Parser(DataReaderParserContext Context)
    {
        var Return = new DebtorKind()
        {
            Id = Context.TryParseString("Borrower_Kind_ID", true),
            ReferenceCode = Context.TryParseString("Borrower_Kind_Cd", true),
            Subject = Context.TryParseString("Subject", true),
            IsDeleted = Context.TryParseBool("Delete_Fl"),
        };
        return Return;
    }

    public static IAsyncEnumerable<DebtorKind> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = @"select
Bor_Kind.Borrower_Kind_ID,
Bor_Kind.Borrower_Kind_Cd,
Bor_Kind.Subject,
Bor_Kind.Delete_Fl
from Bor_Kind";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
