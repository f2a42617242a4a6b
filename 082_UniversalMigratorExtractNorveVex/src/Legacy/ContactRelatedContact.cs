/*
 * Streams non-retired rows of the legacy CONTACT_RELATIONSHIPS table as ContactRelatedContact
 * records, each linking a parent contact to a child contact with the child's role and a display
 * order. ListAsync pairs its SQL with the private Parser, and LegacyParser.ListAsync invokes
 * Parser for each row it reads.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal record ContactRelatedContact : LegacyRecord<long>
{
    /// <summary>
    /// All four members are required, so any initializer, Parser included, must set each of them.
    /// </summary>
    required public long ParentContactId { get; init; }
    required public long ChildContactId { get; init; }
    required public string ChildContactRole { get; init; }
    required public long DisplayOrder { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder (System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    private static ContactRelatedContact Parser(System.Data.DataReaderParserContext Context)
    {
        // Id is inherited and holds the relationship's own key, not either contact's;
        // ChildContactRole is trimmed.
        return new ContactRelatedContact()
        {
            Id = Context.TryParseLong(a.ay.aeu()),
            ParentContactId = Context.TryParseLong(a.ay.vw()),
            ChildContactId = Context.TryParseLong(a.ay.aev()),
            ChildContactRole = Context.TryParseString(a.ay.aew(), TrimString: true),
            DisplayOrder = Context.TryParseLong(a.ay.aex()),
        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<ContactRelatedContact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // No ORDER BY here, so rows arrive in whatever order the server returns them.
        const string sql =
            """
            SELECT
                a.ContactRelationshipID AS Id,
                a.ParentContactID AS ParentContactId,
                a.ChildContactID AS ChildContactId,
                a.ChildContactRole,
                a.DisplayOrder
            FROM
                [dbo].[CONTACT_RELATIONSHIPS] AS a
            WITH (NOLOCK)
            WHERE
                (a.Retired = 0)
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
