/*
 * Reads participating user roles from the legacy clientuserpart table as Category records. Each
 * record carries a code and a description plus audit fields. ListAsync passes the query and the
 * static Parser to LegacyParser.ListAsync, which maps the rows one by one in recid order.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data.Common;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record ParticipatingUserRole : Category
{
    /// <summary>
    /// The code column fills ReferenceCode.
    /// </summary>
    protected static ParticipatingUserRole Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id("recId"), ReferenceCode = Context.ReferenceCode("code"),
        Description = Context.Description("description"), Created_At = Context.
            Created_At("createdt"), Updated_At = Context.Updated_At("updatedt"),
        Created_By = Context.Created_By("createby"), Updated_By = Context.Updated_By(
            "updateby")
    };

    public static IAsyncEnumerable<ParticipatingUserRole> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = "select recid, code, description, createdt, updatedt, createby, updateby from clientuserpart order by recid;";
        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser, sql, Token);
    }

    /// <summary>
    /// This type has no PrintMembers override, so the members listed are exactly those printed by
    /// Category and its bases.
    /// </summary>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("ParticipatingUserRole");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }
}
