/*
 * Lists court entries from the Court table as Court records, each carrying its id, the Borrower_ID
 * stored as ContactId, the court code, department, clerk name and note. ListAsync passes the
 * select text and the private Parser delegate to LegacyParser.ListAsync, and Parser maps each
 * column by its bare name.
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

record Court : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
{
    public required string ContactId { get; init; }

    public required string Custom_Contact_Court_Code { get; init; }

    public required string Custom_Contact_Court_Department { get; init; }

    public required string Custom_Contact_Clerk_Name { get; init; }

    public required string Note { get; init; }

    /// <summary>
    /// The debugger view shows the court code as data and appends ContactId as a labelled
    /// expression, leaving out the department, clerk and note.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Custom_Contact_Court_Code).Postfix.AddExpression(ContactId, nameof(ContactId));

    private static Court Parser(DataReaderParserContext Context)
    {
        var Return = new Court()
        {
            Id = Context.TryParseString("Court_ID", true),
            ContactId = Context.TryParseString("Borrower_ID", true),
            Custom_Contact_Court_Code = Context.TryParseString("Court_Cd", true),
            Custom_Contact_Court_Department = Context.TryParseString("Department_Txt", true),
            Custom_Contact_Clerk_Name = Context.TryParseString("Custom_Contact_Clerk_Name", true),
            Note = Context.TryParseString("Note_Txt", true),
        };
        return Return;
    }

    public static IAsyncEnumerable<Court> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The left outer join keeps Court rows that have no Contact matching Borrower_ID; only
        // Court columns are selected, so the join adds nothing to the parsed values.
        var SQL = @"select
Court.Court_ID,
Court.Borrower_ID,
Court.Court_Cd,
Court.Department_Txt,
Court.Custom_Contact_Clerk_Name,
Court.Note_Txt
from Court
left outer join Contact on Contact.Contact_ID = Court.Borrower_ID";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
