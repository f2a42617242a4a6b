/*
 * Defines the row read from the legacy note table and streams every row as a Note record.
 * ListAsync hands its query and the static Parser to LegacyParser.ListAsync, which applies Parser
 * to each result row. Parser maps each column by name onto the record, including the audit fields
 * inherited from Entity. ToString and PrintMembers reproduce the record's standard text form, with
 * base members printed first.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data.Common;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record Note : Entity<long>
{
    public required long NameId { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.
        Add(this.Subject);

    /// <summary>
    /// Every column name read here must appear in the select list in ListAsync.
    /// </summary>
    static Note Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id("recId"), NameId = Context.NameId("namerecid"), Subject = Context.
            Subject("subject"), Description = Context.Description("notes"),
        Created_By = Context.Created_By("createby"), Updated_By =
            Context.Updated_By("updateby"), Created_At = Context.Created_At("createdt"),
        Updated_At = Context.Updated_At("updatedt")
    };

    public static IAsyncEnumerable<Note> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Ordering by recid gives a stable sequence, so repeated extractions yield notes in the
        // same order.
        var sql = "select recid, namerecid, subject, notes, createby, updateby, createdt, updatedt from note order by recid;";
        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("Note");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The comma is added only when the base wrote members, which avoids a leading separator.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("NameId");
        builder.Append(" = ");
        builder.Append(this.NameId.ToString());
        builder.Append(", ");
        builder.Append("Subject");
        builder.Append(" = ");
        builder.Append((object?)this.Subject);
        builder.Append(", ");
        builder.Append("Description");
        builder.Append(" = ");
        builder.Append((object?)this.Description);
        return true;
    }
}
