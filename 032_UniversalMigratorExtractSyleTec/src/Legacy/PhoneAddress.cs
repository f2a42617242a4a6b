/*
 * Reads phone numbers from the legacy phoneaddress table as PhoneAddress records, one per row,
 * ordered by recid. Parser maps each row's type, number and extension, and ListAsync hands it with
 * the query to LegacyParser.ListAsync. Unlike the Entity-based records, it carries no audit
 * columns. Its text forms list Type, Number and Extension after the base members.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data.Common;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record PhoneAddress : LegacyRecord<long>
{
    public required string Type { get; init; }
    public required string? Number { get; init; }
    public required string? Extension { get; init; }

    /// <summary>
    /// The debugger display puts the type, number and extension into separate Type, Data and
    /// Postfix segments, so each part appears in its own slot.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(
        this.Type).Data.Add(this.Number) .Postfix.Add(this.Extension);

    /// <summary>
    /// Number and Extension are read with the nullable TryParseString path, with true as the second
    /// argument, to match their nullable properties. Type is non-nullable.
    /// </summary>
    static PhoneAddress Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id("recId"), Type = Context.Type("type"),
        Number = Context.TryParseString("number", true), Extension = Context.
            TryParseString("extension", true)
    };

    public static IAsyncEnumerable<PhoneAddress> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = "select recid, type, number, extension from phoneaddress order by recid;";
        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("PhoneAddress");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Type");
        builder.Append(" = ");
        builder.Append((object?)this.Type);
        builder.Append(", ");
        builder.Append("Number");
        builder.Append(" = ");
        builder.Append((object?)this.Number);
        builder.Append(", ");
        builder.Append("Extension");
        builder.Append(" = ");
        builder.Append((object?)this.Extension);
        return true;
    }
}
