/*
 * Lists which contacts belong to which contact categories, one record per row of
 * mdb_contactcategoryparticipation. It extends the non-generic LegacyRecord and sets no Id,
 * holding only the two keys that link a contact to a category.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record ContactCategoryParticipant : LegacyRecord
{
    required public long ContactId { get; init; }
    required public string ContactCategoryId { get; init; } = null!;

    /// <summary>
    /// Adds nothing to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static ContactCategoryParticipant Parser(DataReaderParserContext Context)
    {
        return new ContactCategoryParticipant
        {
            ContactId = Context.TryParseLong("contactid"),
            ContactCategoryId = Context.TryParseString("contactcategoryid")!,
        };
    }
    
    public static IAsyncEnumerable<ContactCategoryParticipant> ListAsync(
        string ConnectionString, 
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        const string SQL =
            """
            SELECT
                mdb_contactcategoryparticipation.contactid AS contactid,
                mdb_contactcategoryparticipation.contactcategoryid
            FROM
                mdb_contactcategoryparticipation
            ORDER BY
                mdb_contactcategoryparticipation.contactid
            """;

        // DistinctBy drops repeated (ContactId, ContactCategoryId) pairs and keeps the first one
        // met. For rows (7,"A"), (7,"A"), (7,"B") the stream yields (7,"A") and (7,"B"). The query
        // has no WHERE clause, so no eos or subject filter applies here.
        return LegacyParser
            .ListAsync<ContactCategoryParticipant>(ConnectionString, ConnectionType, Parser, SQL, Token)
            .DistinctBy(x => (x.ContactId, x.ContactCategoryId));
    }
}
