/*
 * Reads category rows from the Contact_Cat table and turns each one into a ContactCategory record
 * holding its id, code and subject. ListAsync builds the select text and passes it, along with the
 * private Parser delegate, to LegacyParser.ListAsync; Parser is reached only through that
 * delegate.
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

record ContactCategory : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[]{ReferenceCode, Subject});

    /// <summary>
    /// Looks up each value by its table-qualified name, matching the select list in ListAsync, so
    /// renaming a column there means changing the key here as well.
    /// </summary>
    private static ContactCategory Parser(DataReaderParserContext Context)
    {
        var Return = new ContactCategory()
        {
            Id = Context.TryParseString("Contact_Cat.Contact_Category_ID", true),
            ReferenceCode = Context.TryParseString("Contact_Cat.Contact_Category_Cd", true),
            Subject = Context.TryParseString("Contact_Cat.Subject", true),
        };
        return Return;
    }

    public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = @"select
Contact_Cat.Contact_Category_ID,
Contact_Cat.Contact_Category_Cd,
Contact_Cat.Subject
from Contact_Cat";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
