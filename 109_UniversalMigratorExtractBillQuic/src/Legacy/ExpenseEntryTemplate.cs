/*
 * Maps rows of the legacy entry template query into immutable expense template records. ListAsync
 * pairs the query text from EntryTemplates with the private Parser and hands both to
 * LegacyParser.ListAsync, which yields the resulting records as an async stream.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Communications;
using UniversalMigrator.Primitives;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record ExpenseEntryTemplate : LegacyBase
{
    public required string ReferenceCode { get; init; }
    public required string ReferenceCodeSub { get; init; }
    public required string Subject { get; init; }
    public required bool IsBillable { get; init; }
    /// <summary>
    /// Taken directly from the Rate column; nothing here computes it.
    /// </summary>
    public required decimal Amount { get; init; }
    public required bool IsInactive { get; init; }

    /// <summary>
    /// The debugger display shows the base text with Subject added as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// The ! operators only silence nullable warnings and add no runtime check, so a null from
    /// TryParseString would end up in these required string properties.
    /// </summary>
    private static ExpenseEntryTemplate Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(EntryTemplates.Columns.TemplateId)!,
        IsInactive = Context.IsInactive(EntryTemplates.Columns.IsInactive),
        // Map fields
        ReferenceCode = Context.TryParseString(EntryTemplates.Columns.RefNumber)!,
        ReferenceCodeSub = Context.TryParseString(EntryTemplates.Columns.RefSubNumber)!,
        Subject = Context.TryParseString(EntryTemplates.Columns.ItemName)!,
        IsBillable = Context.TryParseBool(EntryTemplates.Columns.Billable),
        Amount = Context.TryParseDecimal(EntryTemplates.Columns.Rate),
        Updated_At = Context.Updated_At(EntryTemplates.Columns.UpdatedDate),
    };

    public static IAsyncEnumerable<ExpenseEntryTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = EntryTemplates.Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
