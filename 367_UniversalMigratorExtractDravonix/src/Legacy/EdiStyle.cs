/*
 * Reads named style blobs: each row of the EdiStyle query becomes a record with an id, a name and
 * the raw bytes of the style. The rows arrive through LegacyParser.ListAsync, with the private
 * Parser mapping each one, and ToString chains to the base record to render the members as text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Library;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;
internal record EdiStyle : LegacyRecord<long>
{
    public required string Name { get; init; }
    public required byte[] Style { get; init; }
    /// <summary>
    /// Appends Name to the base display data so that styles can be told apart in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    /// <summary>
    /// The ! operators only silence nullability warnings, so a null column still leaves Name or
    /// Style null despite their required non-nullable declarations.
    /// </summary>
    private static EdiStyle Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Oid(SQL.Columns.Oid),
        Name = Context.TryParseString(SQL.Columns.Name)!,
        Style = Context.TryParseBytes(SQL.Columns.Style)!
    };
    public static System.Collections.Generic.IAsyncEnumerable<EdiStyle> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        string Query = SQL.EdiStyle.DataService();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(nameof(EdiStyle));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append(Name);
        builder.Append(", ");
        builder.Append(nameof(Style));
        builder.Append(" = ");
        // Append(object) calls byte[].ToString, which returns the type name, so the style bytes
        // themselves never appear in the text.
        builder.Append(Style);
        return true;
    }
}
