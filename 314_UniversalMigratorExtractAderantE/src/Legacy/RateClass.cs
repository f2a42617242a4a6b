/*
 * Loads rate classes from a legacy database as long-keyed records with an active flag, reference
 * code, subject, currency and last-modified time. ListAsync passes the SQL text from
 * Keys.RateClass and the private Parser to LegacyParser, which calls Parser to build each record.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record RateClass : LegacyRecord<long>
{
    public required DateTime? Updated_At { get; init; }

    public required string? ReferenceCode { get; init; }

    public required bool IsActive { get; init; }

    public required string? Subject { get; init; }

    public required string? Currency { get; init; }

    /// <summary>
    /// Adds only Subject, even though the key is a long, so the debugger shows no Id expression
    /// here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Sets all five required properties plus Id. The three text columns use TryParseString with
    /// true, and IsActive comes from IsNotInactive as in the pick-list records.
    /// </summary>
    private static RateClass Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Keys.RateClass.RateClass_ID),
        IsActive = Context.IsNotInactive(Keys.RateClass.IsActive),
        ReferenceCode = Context.TryParseString(Keys.RateClass.ReferenceCode, true),
        Subject = Context.TryParseString(Keys.RateClass.Subject, true),
        Currency = Context.TryParseString(Keys.RateClass.Currency, true),
        Updated_At = Context.Last_Modified(Keys.RateClass.Updated_At)
    };

    /// <summary>
    /// Returns LegacyParser's sequence as is and passes Token through to it.
    /// </summary>
    public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQLQuery = Keys.RateClass.SQLQuery;
        return LegacyParser.ListAsync<RateClass>(ConnectionString, ConnectionType, Parser, SQLQuery, Token);
    }
}
