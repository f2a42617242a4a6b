/*
 * Lists every rate class from the legacy dbo.RateClass table as RateClass records holding a
 * reference code and subject. ListAsync hands the query and the private Parser to
 * LegacyParser.ListAsync, which applies Parser to each row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Represents a rate class, containing reference code and subject.
/// </summary>
internal record RateClass : LegacyRecord<string>
{
    /// <summary>
    /// The reference code.
    /// </summary>
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Subject.
    /// </summary>
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Both values go to the data section of the debugger display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ReferenceCode, Subject]);
    }

    private static RateClass Parser(DataReaderParserContext Context)
    {
        // Id comes from RateClassId by literal column name; ReferenceCode and Subject are looked
        // up with nameof, so these property names must match the query's columns.
        return new RateClass
        {
            Id = Context.TryParseString("RateClassId", true),
            ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
            Subject = Context.TryParseString(nameof(Subject), true)
        };
    }

    public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Command = """
								SELECT      rc.RateClassId
								          , rc.ReferenceCode
								          , rc.Subject
								FROM        dbo.RateClass AS rc;
								""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
