/*
 * Reads the rows of the legacy communication table as immutable Communication records. ListAsync
 * builds a SQL query whose column aliases are the property names. It passes that query, together
 * with the private Parser, to __CustomParser.ListAsync, which returns the parsed records as an
 * async sequence. Both the aliases and the Parser lookups come from nameof, so renaming a property
 * keeps the query and the parser in step. Adding a property needs both a new SELECT column and a
 * new assignment in Parser.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record Communication : LegacyRecord<long>
{
    public required long? OwnerPeopleId { get; init; }

    public required long CommunicationTypeId { get; init; }

    public required string? FromName { get; init; }

    /// <summary>
    /// Filled from the fromuserphone column; each Address property likewise takes its matching
    /// phone column.
    /// </summary>
    public required string? FromAddress { get; init; }

    /// <summary>
    /// Built by Context.PeopleIds from the single fromuseridseq column; the other PeopleId arrays
    /// come from their own useridseq columns in the same way.
    /// </summary>
    public required ImmutableArray<long> FromPeopleId { get; init; }

    public required string? ToName { get; init; }

    public required string? ToAddress { get; init; }

    public required ImmutableArray<long> ToPeopleId { get; init; }

    /// <summary>
    /// Filled from the cc1 columns, while the Bcc properties below come from the cc2 columns.
    /// </summary>
    public required string? CcName { get; init; }

    public required string? CcAddress { get; init; }

    public required ImmutableArray<long> CcPeopleId { get; init; }

    public required string? BccName { get; init; }

    public required string? BccAddress { get; init; }

    public required ImmutableArray<long> BccPeopleId { get; init; }

    public required string? Subject { get; init; }

    public required string? Description { get; init; }

    /// <summary>
    /// Read from callduration using the Minutes format of TryParseTimeSpan.
    /// </summary>
    public required TimeSpan Duration { get; init; }

    /// <summary>
    /// Comes from the indate column, the same source column as Created_At_Utc, but is read through
    /// TryParseDateTime instead of the Created_At_Utc parser.
    /// </summary>
    public required DateTimeOffset DateTime { get; init; }

    public required DateTime? Created_At_Utc { get; init; }

    public required DateTime? Updated_At_Utc { get; init; }

    /// <summary>
    /// Adds Subject to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Each assignment reads the column whose alias equals the property name, so a typo here is
    /// avoided only because both sides use nameof. Only OwnerPeopleId passes its parsed long
    /// through ZeroIsNull; CommunicationTypeId keeps the raw parse.
    /// </summary>
    private static Communication Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(nameof(Id)),
        OwnerPeopleId = Context.TryParseLong(nameof(OwnerPeopleId)).ZeroIsNull(),
        CommunicationTypeId = Context.TryParseLong(nameof(CommunicationTypeId)),
        FromPeopleId = Context.PeopleIds(nameof(FromPeopleId)),
        FromName = Context.TryParseString(nameof(FromName), true),
        FromAddress = Context.TryParseString(nameof(FromAddress), true),
        ToPeopleId = Context.PeopleIds(nameof(ToPeopleId)),
        ToName = Context.TryParseString(nameof(ToName), true),
        ToAddress = Context.TryParseString(nameof(ToAddress), true),
        CcPeopleId = Context.PeopleIds(nameof(CcPeopleId)),
        CcName = Context.TryParseString(nameof(CcName), true),
        CcAddress = Context.TryParseString(nameof(CcAddress), true),
        BccPeopleId = Context.PeopleIds(nameof(BccPeopleId)),
        BccName = Context.TryParseString(nameof(BccName), true),
        BccAddress = Context.TryParseString(nameof(BccAddress), true),
        Subject = Context.TryParseString(nameof(Subject), true),
        Description = Context.TryParseString(nameof(Description), true),
        DateTime = Context.TryParseDateTime(nameof(DateTime)),
        Duration = Context.TryParseTimeSpan(nameof(Duration), TimeSpanFormat.Minutes),
        Created_At_Utc = Context.Created_At_Utc(nameof(Created_At_Utc)),
        Updated_At_Utc = Context.Updated_At_Utc(nameof(Updated_At_Utc))
    };

    public static IAsyncEnumerable<Communication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query has no WHERE clause, so every communication row is selected, and indate
        // appears twice under two aliases.
        var genericQuery = @"SELECT [communication].[communicationseq] AS [" + nameof(Id) + @"],
       [communication].[psidseq] AS [" + nameof(OwnerPeopleId) + @"],
       [communication].[callnoseq] AS [" + nameof(CommunicationTypeId) + @"],
       [communication].[fromuseridseq] AS [" + nameof(FromPeopleId) + @"],
       [communication].[fromuserdesc] AS [" + nameof(FromName) + @"],
       [communication].[fromuserphone] AS [" + nameof(FromAddress) + @"],
       [communication].[touseridseq] AS [" + nameof(ToPeopleId) + @"],
       [communication].[touserdesc] AS [" + nameof(ToName) + @"],
       [communication].[touserphone] AS [" + nameof(ToAddress) + @"],
       [communication].[cc1useridseq] AS [" + nameof(CcPeopleId) + @"],
       [communication].[cc1userdesc] AS [" + nameof(CcName) + @"],
       [communication].[cc1userphone] AS [" + nameof(CcAddress) + @"],
       [communication].[cc2useridseq] AS [" + nameof(BccPeopleId) + @"],
       [communication].[cc2userdesc] AS [" + nameof(BccName) + @"],
       [communication].[cc2userphone] AS [" + nameof(BccAddress) + @"],
       [communication].[subject] AS [" + nameof(Subject) + @"],
       [communication].[description] AS [" + nameof(Description) + @"],
       [communication].[indate] AS [" + nameof(DateTime) + @"],
       [communication].[callduration] AS [" + nameof(Duration) + @"],
       [communication].[indate] AS [" + nameof(Created_At_Utc) + @"],
       [communication].[telupd] AS [" + nameof(Updated_At_Utc) + @"]
FROM [communication]";
        // Parser is handed over as a delegate, which is how this private method is reached.
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, genericQuery, Token);
    }
}
