/*
 * Builds the distinct set of office codes found in two tables: Reference_Code from
 * PolicyTransaction and Office from FinalRemit. Each source has its own query method and parser,
 * and both parsers set Id and ReferenceCode to the same code. ListAsync flattens the two streams,
 * removes duplicates and drops offices whose code is null or empty.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Office : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.ReferenceCode);
    }

    /// <summary>
    /// Id and ReferenceCode get the same value, so an office is identified by its code alone.
    /// </summary>
    public static Office Parser_FromPrc(
        DataReaderParserContext Context)
    {
        var ReferenceCode = Context.TryParseString(
            "Legacy.ReferenceCode",
            true);

        return new ()
        {
            Id = ReferenceCode,
            ReferenceCode = ReferenceCode
        };
    }

    /// <summary>
    /// Reads the code from a different column but yields the same shape as Parser_FromPrc, so equal
    /// codes from either table compare equal.
    /// </summary>
    public static Office Parser_FromFnl(
        DataReaderParserContext Context)
    {
        var ReferenceCode = Context.TryParseString(
            "Legacy.OfficeCode",
            true);

        return new ()
        {
            Id = ReferenceCode,
            ReferenceCode = ReferenceCode
        };
    }

    /// <summary>
    /// Distinct uses record value equality, and each parser fills only Id and ReferenceCode. So
    /// "NY" read from both PolicyTransaction and FinalRemit yields a single Office. Null or empty
    /// codes collapse the same way before Where removes them.
    /// </summary>
    public static IAsyncEnumerable<Office> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
        => new[]
            {
                FromPrcAsync(
                    ConnectionString,
                    ConnectionType,
                    Token),
                FromFnlAsync(
                    ConnectionString,
                    ConnectionType,
                    Token)
            }
            .SelectMany()
            .Distinct()
            .Where(x => x.Id.IsNotNullOrEmpty());

    private static IAsyncEnumerable<Office> FromPrcAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token)
    {
        var Query = @"
            Select
                P.Reference_Code
            From
                PolicyTransaction P";

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            (DataReaderParserFactory<Office, DataReaderParserContext>)Parser_FromPrc,
            Query,
            Token);
    }

    private static IAsyncEnumerable<Office> FromFnlAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token)
    {
        var Query = @"
            Select
                F.Office
            From
                FinalRemit F";

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            (DataReaderParserFactory<Office, DataReaderParserContext>)Parser_FromFnl,
            Query,
            Token);
    }
}
