using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// A record from the <c>[MatterBillingRates]</c> table in the ZalroRio source database.
/// </summary>
internal record MatterBillingRates : LegacyRecord<long>
{
    /// <summary>
    /// The used subset of values corresponding to the column declaration order of the <c>[MatterBillingRates]</c>
    /// table.
    /// </summary>
    public required ImmutableArray<string?> Subjects { get; init; }

    /// <summary>
    /// This matches the display of MatterBillingMethod: the base display plus the coalesced subject
    /// values.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subjects.Coalesce());
    }

    /// <summary>
    /// Parses a row from the <c>[MatterBillingRates]</c> table in the ZalroRio source database.
    /// </summary>
    private static MatterBillingRates Parser(DataReaderParserContext Context)
    {
        // Consumers read Subjects by index, so the seven columns must stay in this order (Name
        // first, LargeDocumentImage last). Reordering them silently changes what each index means.
        return new MatterBillingRates
        {
            Id = Context.TryParseLong(LegacyResourceAccessor.Text["Index"]!),
            Subjects = ImmutableCollectionsMarshal.AsImmutableArray(
            [
                Context.TryParseString(LegacyResourceAccessor.Text["Name"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["UrlPath"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ResizedPhoto"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["Document"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["Photo"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ThumbnailImage"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["LargeDocumentImage"]!, true)
            ])
        };
    }

    /// <summary>
    /// Enumerates all rows from the <c>[MatterBillingRates]</c> table in the ZalroRio source database.
    /// </summary>
    public static IAsyncEnumerable<MatterBillingRates> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The resource key here is the plural type name. The other tables in this set use singular
        // keys, so check the key when renaming.
        string Query = LegacyResourceAccessor.SQL["MatterBillingRates"]!;

        // The sequence is lazy and can be enumerated again. Each enumeration is handed the same
        // connection string, parser and query.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
