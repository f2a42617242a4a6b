/*
 * Reads matter type rows, made of a reference code and a type name, from the Attorneys table.
 * ListAsync passes the query and the static Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

record MatterType : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds ReferenceCode to the base debugger display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }

    static MatterType Parser(DataReaderParserContext Context)
    {
        // The MT_Ref_Code value fills both Id and ReferenceCode.
        var referenceCode = Context.TryParseString("MT_Ref_Code", true);

        var result = new MatterType
        {
            Id = referenceCode,
            ReferenceCode = referenceCode,
            Subject = Context.TryParseString("Matt_Type", true)
        };

        return result;
    }

    public static IAsyncEnumerable<MatterType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The selected column names match those read in Parser.
        var statement = "SELECT MT_Ref_Code, [Matt_Type] FROM Attorneys";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, statement, Token);
    }
}
