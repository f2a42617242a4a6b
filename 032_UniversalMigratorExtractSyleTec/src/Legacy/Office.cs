/*
 * Loads rows from the legacy office table as Office records. Each record has a description and an
 * active flag, plus the audit fields from Entity. ListAsync supplies the query and the static
 * Parser to LegacyParser.ListAsync, which calls Parser on each row, and the results arrive ordered
 * by recid. The debugger display adds the description, and ToString follows the standard record
 * format.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data.Common;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record Office : Entity<long>
{
    public required string Description { get; init; }
    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.
        Add(this.Description);

    /// <summary>
    /// Every column name read here must appear in the select list in ListAsync; IsActive comes from
    /// activeFlag.
    /// </summary>
    static Office Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id("recId"), IsActive = Context.IsActive("activeFlag"),
        Description = Context.Description("description"), Created_By = Context.
            Created_By("createby"), Updated_By = Context.Updated_By("updateby"),
        Created_At = Context.Created_At("createdt"), Updated_At = Context.Updated_At(
            "updatedt")
    };

    public static IAsyncEnumerable<Office> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = "select recid, activeFlag, description, createby, updateby, createdt, updatedt from office order by recid;";
        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("Office");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// The comma follows base members only when the base printed some, the same as in the other
    /// legacy records.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Description");
        builder.Append(" = ");
        builder.Append((object?)this.Description);
        builder.Append(", ");
        builder.Append("IsActive");
        builder.Append(" = ");
        // bool.ToString writes True or False here.
        builder.Append(this.IsActive.ToString());
        return true;
    }
}
