/*
 * Turns each row of the Task table into a MatterTaskEntry, keyed by a four-part tuple built from
 * the policy id, the matter id and two item numbers. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, which calls Parser once per row. Parser in turn uses
 * MatterTaskEntryStatuses.Parse to map the one-letter status code onto a MatterTaskEntryStatus
 * value.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// The Id tuple holds, in order, the policy id, the matter id, Item1 and Item2, so two tasks share
/// an Id only when all four parts match.
/// </summary>
internal record MatterTaskEntry : LegacyBase<
    (
        string,
        string,
        long,
        long
    )>
{
    public required string MatterId { get; init; }

    /// <summary>
    /// Filled from the same Item1 value that forms the third part of Id.
    /// </summary>
    public required long? DisplayOrder { get; init; }

    public required string Description { get; init; }

    public required string Description_Long { get; init; }

    public required string Description_Comment { get; init; }

    public required DateOnly? Date_Due { get; init; }

    public required DateOnly? Date_Completed { get; init; }

    public required MatterTaskEntryStatus MatterTaskEntryStatus { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Description);
    }

    private static MatterTaskEntry Parser(
        DataReaderParserContext Context)
    {
        // The four key parts are read once into locals so the same values go into both Id and the
        // MatterId and DisplayOrder properties.
        var PolicyIdInternal = Context.TryParseString("PolicyIdInternal", true);
        var MatterIdInternal = Context.MatterId("Legacy.MatterId");
        var Item1 = Context.TryParseLong("Legacy.Item1");
        var Item2 = Context.TryParseLong("Legacy.Item2");

        // Created_At and Created_By read Date_Created and Initials, while Updated_At and
        // Updated_By read Stamp and Initials.
        return new ()
        {
            Id = (PolicyIdInternal, MatterIdInternal, Item1, Item2),
            DisplayOrder = Item1,
            MatterId = MatterIdInternal,
            Description = Context.TryParseString(
                "Legacy.Description",
                true),
            Description_Long = Context.TryParseString(
                "Legacy.Description_long",
                true),
            Description_Comment = Context.TryParseString(
                "Legacy.Description_Comment",
                true),
            Date_Due = Context
                .TryParseDateOnly("Legacy.Date_Due")
                .OldIsNull((DateOnly?)null),
            Date_Completed = Context
                .TryParseDateOnly("Legacy.Date_Completed")
                .OldIsNull((DateOnly?)null),
            MatterTaskEntryStatus = MatterTaskEntryStatuses
                .Parse(Context.TryParseString(
                    "Legacy.Status",
                    true)),
            Created_At = Context.Created_At("Date_Created"),
            Created_By = Context.Created_By("Initials"),
            Updated_At = Context.Updated_At("Legacy.Stamp"),
            Updated_By = Context.Updated_By("Legacy.Initials")
        };
    }

    public static IAsyncEnumerable<MatterTaskEntry> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // There is no Where clause, so every row in Task yields one entry.
        var Query = @"
			Select
				T.PolicyIdInternal,
				T.MatterIdInternal,
				T.Item1,
				T.Item2,
				T.Description,
				T.Description_long,
				T.Description_Comment,
				T.Date_Due,
				T.Date_Completed,
				T.Status,
				T.Date_Created,
				T.Initials,
				T.Stamp,
				T.Initials
			From
				Task T";

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            (DataReaderParserFactory<MatterTaskEntry, DataReaderParserContext>)Parser,
            Query,
            Token);
    }
}

internal static class MatterTaskEntryStatuses
{
    /// <summary>
    /// Matching ignores case because the input is upper-cased first, so "c" and "C" both give
    /// Completed. A null input makes the switch value null and, like an empty string or any other
    /// letter, falls through to Unknown.
    /// </summary>
    internal static MatterTaskEntryStatus Parse(
        string Input)
        => Input?.ToUpperInvariant() switch
        {
            "C" => MatterTaskEntryStatus.Completed,
            "I" => MatterTaskEntryStatus.Incomplete,
            "W" => MatterTaskEntryStatus.Unknown_W,
            "A" => MatterTaskEntryStatus.Unknown_A,
            _ => MatterTaskEntryStatus.Unknown
        };
}
