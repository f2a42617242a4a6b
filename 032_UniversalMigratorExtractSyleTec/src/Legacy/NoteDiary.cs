/*
 * Reads diary entries from the legacy notedirectory table as NoteDiary records, one per row in
 * recid order. Parser fills each record through the context's TryParse helpers, and ListAsync
 * passes it with the query to LegacyParser.ListAsync. ToString and PrintMembers render the
 * standard record text, listing base members first.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;
using System.Data.Common;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record NoteDiary : LegacyRecord<long>
{
    public required long ParentId { get; init; }
    public required long UserId { get; init; }
    public required DateTime? Date { get; init; }
    public required string? Description { get; init; }

    /// <summary>
    /// Date is passed through OldIsNull before it is assigned, and Description is read with true as
    /// the second argument. Both properties are nullable, so consumers must allow missing values.
    /// </summary>
    protected static NoteDiary Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id("recId"), ParentId = Context.TryParseLong("parentid"),
        UserId = Context.TryParseLong("userid"), Date = Context.
            TryParseDateTime("ndEntryDate").OldIsNull(), Description = Context.
            TryParseString("description", true)
    };

    public static IAsyncEnumerable<NoteDiary> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = "select recid, parentid, userid, ndEntryDate, description from notedirectory order by recid;";
        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("NoteDiary");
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

        builder.Append("ParentId");
        builder.Append(" = ");
        builder.Append(this.ParentId.ToString());
        builder.Append(", ");
        builder.Append("UserId");
        builder.Append(" = ");
        builder.Append(this.UserId.ToString());
        builder.Append(", ");
        builder.Append("Date");
        builder.Append(" = ");
        // A null Date prints as an empty value, because ToString on an empty Nullable returns an
        // empty string.
        builder.Append(this.Date.ToString());
        builder.Append(", ");
        builder.Append("Description");
        builder.Append(" = ");
        builder.Append((object?)this.Description);
        return true;
    }
}
