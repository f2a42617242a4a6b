using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Legacy;

using static Matter.Resources;


/// <summary>
/// Represents a matter.
/// </summary>
/// <remarks>
/// <para>
/// This matter is taken from a register.
/// </para>
/// </remarks>
internal partial record Matter : LegacyRecord<long>
{
    /// <summary>
    /// The reference code of the client.
    /// </summary>
    public required string Client_ReferenceCode { get; init; }

    /// <summary>
    /// The reference code of the responsible attorney user.
    /// </summary>
    public required string ResponsibleAttorneyUser_ReferenceCode { get; init; }

    /// <summary>
    /// The reference code of the matter.
    /// </summary>
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// The description of the <see cref="Matter"/>.
    /// </summary>
    public required ImmutableArray<string> Description { get; init; }

    /// <summary>
    /// The date the <see cref="Matter"/> was opened.
    /// </summary>
    public required DateTime? Opened_At { get; init; }

    /// <summary>
    /// The date the <see cref="Matter"/> was closed.
    /// </summary>
    public required DateTime? Closed_At { get; init; }

    /// <summary>
    /// The date the <see cref="Matter"/> became inactive.
    /// </summary>
    public required DateTime? Inactive_At { get; init; }

    /// <summary>
    /// Gets a <see cref="DisplayBuilder"/>.
    /// </summary>
    /// <returns>
    /// The display builder.
    /// </returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
    {
        // Description holds between zero and five lines, so it may be empty here.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Description.Coalesce());
    }


    /// <summary>
    /// Parses a <see cref="Matter"/>.
    /// </summary>
    /// <param name="Context">
    /// The context.
    /// </param>
    /// <returns>
    /// The parsed <see cref="Matter"/>.
    /// </returns>
    static Matter Parser(DataReaderParserContext Context)
    {
        // The five description columns are merged into one array in column order. Blank lines are
        // dropped rather than kept as gaps, so lines 1 and 3 filled with 2 blank gives two
        // entries, and all blank gives an empty array. Placeholder opened, closed and inactive
        // dates become null through OldIsNull.
        return new()
        {
            Id = Context.EntryId(Resources.Id_ColumnName),
            Client_ReferenceCode = Context.TryParseString(Client_ReferenceCode_ColumnName, true),
            ResponsibleAttorneyUser_ReferenceCode = Context.TryParseString(ResponsibleAttorneyUser_ReferenceCode_ColumnName, true),
            ReferenceCode = Context.TryParseString(ReferenceCode_ColumnName, true),
            Description = new[]
            {
                Context.TryParseString(Description_Line1_ColumnName, true),
                Context.TryParseString(Description_Line2_ColumnName, true),
                Context.TryParseString(Description_Line3_ColumnName, true),
                Context.TryParseString(Description_Line4_ColumnName, true),
                Context.TryParseString(Description_Line5_ColumnName, true),
            }
            .WhereIsNotBlank()
            .ToImmutableArray(),
            Opened_At = Context.TryParseDateTime(Opened_At_ColumnName).OldIsNull(),
            Closed_At = Context.TryParseDateTime(Closed_At_ColumnName).OldIsNull(),
            Inactive_At = Context.TryParseDateTime(Inactive_At_ColumnName).OldIsNull(),
        };
    }

    /// <summary>
    /// Gets an <see cref="IAsyncEnumerable{T}"/> of <see cref="Matter"/>.
    /// </summary>
    /// <param name="ConnectionString">
    /// The connection string.
    /// </param>
    /// <param name="ConnectionType">
    /// The connection type.
    /// </param>
    /// <param name="Token">
    /// The token.
    /// </param>
    /// <returns>
    /// The async enumerable.
    /// </returns>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Matters are returned in the order the parser yields them, with no deduplication by
        // reference code.
        var Columns = Resources.Columns;
        return LegacyParser
            .ListAsync(ConnectionString, ConnectionType, Parser, Columns, Token);
    }
}
