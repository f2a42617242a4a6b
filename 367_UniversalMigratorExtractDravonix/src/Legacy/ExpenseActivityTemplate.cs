/*
 * Loads expense activity templates as records holding a reference code and a subject, one per row
 * of the ExpenseActivityTemplate query, streamed through LegacyParser.ListAsync with the private
 * Parser mapping each row. ToString and PrintMembers chain to the base record before listing the
 * two fields.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Library;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;
internal record ExpenseActivityTemplate : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    /// <summary>
    /// The debugger display adds Subject after the base data; ReferenceCode is left out of it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    /// <summary>
    /// ReferenceCode and Subject are read through Context.Code and Context.Description rather than
    /// TryParseString, so any trimming or null handling is whatever those helpers apply.
    /// </summary>
    private static ExpenseActivityTemplate Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Oid(SQL.Columns.Oid),
        ReferenceCode = Context.Code(SQL.Columns.ReferenceCode),
        Subject = Context.Description(SQL.Columns.Subject)
    };
    public static System.Collections.Generic.IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        // The query text comes from SQL.ExpenseActivityTemplate.DataService, and the connection
        // settings and Token are forwarded unchanged.
        string Query = SQL.ExpenseActivityTemplate.DataService();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(nameof(ExpenseActivityTemplate));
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
        // The separator is written only when the base has already printed something.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(ReferenceCode));
        builder.Append(" = ");
        builder.Append(ReferenceCode);
        builder.Append(", ");
        builder.Append(nameof(Subject));
        builder.Append(" = ");
        builder.Append(Subject);
        return true;
    }
}
