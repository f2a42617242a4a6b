/*
 * Builds practice-area records from the Attorney table, keyed by reference code, with matter type,
 * description, a user-defined field name and an active flag. ListAsync passes the query and the
 * static Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

record PracticeArea : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string MatterType { get; init; }

    public required string UdfName { get; init; }

    /// <summary>
    /// Not marked required, so it stays false unless set; Parser always sets it.
    /// </summary>
    public bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }

    static PracticeArea Parser(DataReaderParserContext Context)
    {
        // The PA_Ref_Code value fills both Id and ReferenceCode.
        var id = Context.TryParseString("PA_Ref_Code", true);

        var result = new PracticeArea
        {
            Id = id,
            ReferenceCode = id,
            MatterType = Context.TryParseString("Matt_Type", true),
            Subject = Context.TryParseString("Matt_Desc", true),
            UdfName = Context.TryParseString("Matt_Udf", true),
            IsActive = !Context.TryParseBool("Inactive")
        };

        return result;
    }

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Inactive is read as a boolean column by TryParseBool.
        var statement = "SELECT PA_Ref_Code, [Matt_Type], [Matt_Desc], [Matt_Udf], [Inactive] FROM Attorney";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, statement, Token);
    }
}
