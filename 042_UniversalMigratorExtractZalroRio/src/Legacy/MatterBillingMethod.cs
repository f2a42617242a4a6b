using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// A record from the <c>[MatterBillingMethods]</c> table in the ZalroRio source database.
/// </summary>
internal record MatterBillingMethod : LegacyRecord<long>
{
    /// <summary>
    /// The used subset of values corresponding to the column declaration order of the <c>[MatterBillingMethods]</c>
    /// table.
    /// </summary>
    public required ImmutableArray<string?> Subjects { get; init; }

    /// <summary>
    /// The debugger display shows the subject values passed through Coalesce, so every element of
    /// Subjects must be set, even when it is null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subjects.Coalesce());
    }

    /// <summary>
    /// Parses a row from the <c>[MatterBillingMethods]</c> table in the ZalroRio source database.
    /// </summary>
    private static MatterBillingMethod Parser(DataReaderParserContext Context)
    {
        // The position of each element in Subjects is its meaning. Keep the order Name and then
        // ExtraWorkGroup1 to 6, and add new columns only at the end.
        return new MatterBillingMethod
        {
            Id = Context.TryParseLong(LegacyResourceAccessor.Text["Index"]!),
            Subjects = ImmutableCollectionsMarshal.AsImmutableArray(
            [
                Context.TryParseString(LegacyResourceAccessor.Text["Name"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ExtraWorkGroup1"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ExtraWorkGroup2"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ExtraWorkGroup3"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ExtraWorkGroup4"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ExtraWorkGroup5"]!, true),
                Context.TryParseString(LegacyResourceAccessor.Text["ExtraWorkGroup6"]!, true)
            ])
        };
    }

    /// <summary>
    /// Enumerates all rows from the <c>[MatterBillingMethods]</c> table in the ZalroRio source database.
    /// </summary>
    public static IAsyncEnumerable<MatterBillingMethod> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query is kept as a resource under this key, not inline. Its select list must supply
        // every column name read by Parser.
        string Query = LegacyResourceAccessor.SQL["MatterBillingMethod"]!;

        // Rows are parsed one at a time as the enumeration advances. Nothing is read until a
        // caller enumerates, and Token can stop the listing between rows.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
