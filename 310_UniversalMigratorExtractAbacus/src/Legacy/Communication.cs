/*
 * Reads communication rows from a legacy database and turns each into an immutable Communication
 * record. ListAsync builds the query and passes the private Parser to LegacyParser.ListAsync,
 * which supplies the DataReaderParserContext that Parser reads columns from. Address columns
 * become de-duplicated string arrays, and a date and a time column are combined into one start
 * timestamp.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Abacus.Legacy;

record Communication : AbacusObject
{
    public required ImmutableArray<String> From
    {
        get;
        init;
    }
    public required ImmutableArray<String> To
    {
        get;
        init;
    }
    /// <summary>
    /// Read from its own "To_Extra" column and kept apart from To, not merged into it.
    /// </summary>
    public required ImmutableArray<String> To_Extra
    {
        get;
        init;
    }
    public required ImmutableArray<String> CC
    {
        get;
        init;
    }
    public required ImmutableArray<String> BCC
    {
        get;
        init;
    }
    public required String Subject
    {
        get;
        init;
    }
    public required String Body
    {
        get;
        init;
    }
    public required String ContactId
    {
        get;
        init;
    }
    public required String MatterId
    {
        get;
        init;
    }
    public required DateTime Start_At
    {
        get;
        init;
    }
    /// <summary>
    /// The debugger view adds Subject to whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);
    static Communication Parser(DataReaderParserContext Context)
    {
        var Date = Context.When();
        // The "T" column is read in HHmmss form, so a value of 143000 adds 14 hours 30 minutes to
        // Date.
        var Time = Context.TryParseTimeSpan("T", TimeSpanFormat.HHmmss);
        var When = Date + Time;
        // Each address list is split on commas with RemoveEmptyEntries, then Distinct drops
        // repeats using case-sensitive string equality and keeps first occurrences in order. The
        // array is wrapped as an ImmutableArray and is not used anywhere else afterwards.
        return new Communication
        {
            Id = Context.Id("id"),
            PrimaryKey = Context.PrimaryKey("C1"),
            SafeId = Context.SafeId(),
            From = ImmutableCollectionsMarshal.AsImmutableArray(Context.From().SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray()),
            To = ImmutableCollectionsMarshal.AsImmutableArray(Context.To().SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray()),
            To_Extra = ImmutableCollectionsMarshal.AsImmutableArray(IDataReaderParserContextExtensionsSafe.TryParseString(Context, "To_Extra", true).SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray()),
            CC = ImmutableCollectionsMarshal.AsImmutableArray(IDataReaderParserContextExtensionsSafe.TryParseString(Context, "CC", true).SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray()),
            BCC = ImmutableCollectionsMarshal.AsImmutableArray(IDataReaderParserContextExtensionsSafe.TryParseString(Context, "BCC", true).SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray()),
            Subject = IDataReaderParserContextExtensionsSafe.TryParseString(Context, "Subject", true),
            Body = IDataReaderParserContextExtensionsSafe.TryParseString(Context, "Body", true),
            ContactId = IDataReaderParserContextExtensionsSafe.TryParseString(Context, "ContactId", true),
            MatterId = IDataReaderParserContextExtensionsSafe.TryParseString(Context, "MatterId", true),
            Start_At = When
        };
    }
    public static IAsyncEnumerable<Communication> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
    {
        // Ordering by [id] makes the records come back in id order.
        var Query = $"{SqlFragments.SelectCommon(Schema)} ORDER BY [id]";
        // Token is passed straight through so the caller can cancel the listing.
        var Result = LegacyParser.ListAsync<Communication>(ConnectionString, ConnectionType, Parser, Query, Token);
        return Result;
    }
}
