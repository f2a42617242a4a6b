using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;
using System;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Represents a record from the `tblMatters` table which contains the main information about a client.
/// </summary>
internal record Matter : LegacyRecord<long>
{
    /// <summary>
    /// Gets the identifier of the client to the matter.
    /// </summary>
    required public long? ClientId { get; init; }

    /// <summary>
    /// Gets the identifier of the court or jurisdiction to the matter.
    /// </summary>
    required public long? CourtId { get; init; }

    /// <summary>
    /// Gets the reference code for the matter, which can be any format.
    /// </summary>
    required public string ReferenceCode { get; init; }

    /// <summary>
    /// Gets the subject for the matter.
    /// </summary>
    required public string Subject { get; init; }

    /// <summary>
    /// Gets the category for the matter, which is a grouping.
    /// </summary>
    required public string Category { get; init; }

    /// <summary>
    /// Gets the instance for the matter, which is details for a more, detailed grouping.
    /// </summary>
    required public string Instance { get; init; }

    /// <summary>
    /// Gets a value indicating whether the matter is active.
    /// </summary>
    required public bool IsActive { get; init; }

    /// <summary>
    /// Gets a value indicating whether the matter is deleted.
    /// </summary>
    required public bool IsDeleted { get; init; }

    /// <summary>
    /// Gets the date of the matter, which is a status date.
    /// </summary>
    required public DateTime Date { get; init; }

    /// <summary>
    /// Gets the storage for the matter, which is not clear on what this is.
    /// </summary>
    required public string Storage { get; init; }

    /// <summary>
    /// Gets the date and time the matter was created.
    /// </summary>
    required public DateTimeOffset? Created_At { get; init; }

    /// <summary>
    /// Gets the date and time the matter was last modified.
    /// </summary>
    required public DateTimeOffset? Updated_At { get; init; }

    /// <summary>
    /// Puts the reference code in front and the category and instance in the data part, matching
    /// how matters are looked up by reference.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Prefix.Add(ReferenceCode)
        .Data.Add([Category, Instance]);

    /// <summary>
    /// Builds one Matter from the current row. IsActive is the negation of the parsed flag, so a
    /// true value in that column means inactive. Client and court identifiers of zero or less
    /// become null, so a value such as 0 or -1 reads as having no client or court rather than
    /// pointing at a record with that identifier.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(a.ch.amt()),
        ClientId = Context.TryParseLong(a.ch.awi()).ZeroOrLessIsNull(),
        CourtId = Context.TryParseLong(a.ch.awj()).ZeroOrLessIsNull(),
        ReferenceCode = Context.TryParseString(a.ch.amu(), true),
        Subject = Context.TryParseString(a.ch.aou(), true),
        Category = Context.TryParseString(a.ch.avq(), true),
        Instance = Context.TryParseString(a.ch.awk(), true),
        IsActive = !Context.TryParseBool(a.ch.awl()),
        IsDeleted = Context.TryParseBool(a.ch.anc()),
        Storage = Context.TryParseString(a.ch.awm(), true),
        Date = Context.TryParseDateTime(a.ch.awn()),
        Created_At = Context.Created_Ticks(a.ch.ane()),
        Updated_At = Context.Modified_Ticks(a.ch.anf()),
    };

    /// <summary>
    /// Streams every row of tblMatters lazily as Matter records, deleted and inactive rows
    /// included; any filtering is left to the caller.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = """
        select *
        from tblMatters
        """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
