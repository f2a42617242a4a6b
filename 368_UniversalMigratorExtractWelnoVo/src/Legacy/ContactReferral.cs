/*
 * Lists contact referral rows from Contact_Refr as ContactReferral records, pairing each referral
 * id and code with the Borrower_ID it belongs to, which is stored as ContactId. ListAsync supplies
 * the query and the private Parser delegate to LegacyParser.ListAsync.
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

record ContactReferral : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string ContactId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[]{ReferenceCode, ContactId});

    /// <summary>
    /// Columns are looked up by bare name here, unlike the table-qualified keys used for
    /// Contact_Cat, and Borrower_ID is read into ContactId.
    /// </summary>
    private static ContactReferral Parser(DataReaderParserContext Context)
    {
        var Return = new ContactReferral()
        {
            Id = Context.TryParseString("Contact_Referral_ID", true),
            ReferenceCode = Context.TryParseString("Contact_Referral_Cd", true),
            ContactId = Context.TryParseString("Borrower_ID", true),
        };
        return Return;
    }

    public static IAsyncEnumerable<ContactReferral> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // With a left outer join, every Contact_Refr row is kept even when no Contact matches
        // Borrower_ID, and no Contact column is selected.
        var SQL = @"select
Contact_Refr.Contact_Referral_ID,
Contact_Refr.Contact_Referral_Cd,
Contact_Refr.Borrower_ID
from Contact_Refr
left outer join Contact on Contact.Contact_ID = Contact_Refr.Borrower_ID";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
