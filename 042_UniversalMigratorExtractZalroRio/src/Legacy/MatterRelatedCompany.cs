using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// A record from the <c>[MatterRelatedCompany]</c> table in the ZalroRio source database.
/// </summary>
internal record MatterRelatedCompany : LegacyRecord<long>
{
    /// <summary>
    /// The value of the <c>[MatterId]</c> column corresponding to the column declaration order of the
    /// <c>[MatterRelatedCompany]</c> table.
    /// </summary>
    public required long? MatterId { get; init; }

    /// <summary>
    /// The value of the <c>[ContactId]</c> column corresponding to the column declaration order of the
    /// <c>[MatterRelatedCompany]</c> table.
    /// </summary>
    public required long? ContactId { get; init; }

    /// <summary>
    /// The value of the <c>[DisplayOrder]</c> column corresponding to the column declaration order of the
    /// <c>[MatterRelatedCompany]</c> table.
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    /// The postfix is an "is null" expression over MatterId, not ContactId as in
    /// MatterRelatedClient.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(MatterId, @"is null");
    }

    /// <summary>
    /// Parses a row from the <c>[MatterRelatedCompany]</c> table in the ZalroRio source database.
    /// </summary>
    private static MatterRelatedCompany Parser(DataReaderParserContext Context)
    {
        // MatterId and ContactId treat 0 as null through DefaultIsNull(0). DisplayOrder keeps the
        // plain long from TryParseLong, so a value of 0 stays 0 and is never null. For example,
        // row ids (5, 0, 12, 0) yield MatterId null, ContactId 12 and DisplayOrder 0.
        return new MatterRelatedCompany
        {
            Id = Context.TryParseLong(LegacyResourceAccessor.Text["Index"]!),
            MatterId = Context.TryParseLong(LegacyResourceAccessor.Text["MatterId"]!).DefaultIsNull(0),
            ContactId = Context.TryParseLong(LegacyResourceAccessor.Text["ContactId"]!).DefaultIsNull(0),
            DisplayOrder = Context.TryParseLong(LegacyResourceAccessor.Text["DisplayOrder"]!)
        };
    }

    /// <summary>
    /// Enumerates all rows from the <c>[MatterRelatedCompany]</c> table in the ZalroRio source database.
    /// </summary>
    public static IAsyncEnumerable<MatterRelatedCompany> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The table name here is singular, and the resource key follows the type name.
        string Query = LegacyResourceAccessor.SQL["MatterRelatedCompany"]!;

        // The sequence is lazy, and each enumeration reads the table again.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
