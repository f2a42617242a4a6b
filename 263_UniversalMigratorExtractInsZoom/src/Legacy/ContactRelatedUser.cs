/*
 * Reads contact-to-user links from the legacy database. ListAsync runs the stored GetAll query
 * through LegacyParser, which calls Parser once per row to build a record keyed by the pair of
 * contact id and user id, with the audit columns copied alongside.
 */
using InsZoom.Migrator;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal record ContactRelatedUser : LegacyBase<(string? Contact_Id, string? User_Id)>
{
    public required string? Contact_Id { get; init; }
    public required string? User_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.AddExpression(Contact_Id, User_Id);

    /// <summary>
    /// Contact_Id repeats the first half of the composite Id, because both come from the same
    /// ContactId call on the current row.
    /// </summary>
    private static ContactRelatedUser Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = (Context.ContactId(), Context.UserId()),
            Contact_Id = Context.ContactId(),
            User_Id = Context.TryParseString(Queries.ContactRelatedUser.User_Id!, true),
            Created_At = Context.Created_At(),
            Created_By = Context.Created_By(),
            Updated_At = Context.Updated_At(),
            Updated_By = Context.Updated_By(),
        };

    public static IAsyncEnumerable<ContactRelatedUser> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = Queries.ContactRelatedUser.GetAll;
        // The sequence is returned without Distinct, so repeated rows in the query result stay as
        // separate records.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
