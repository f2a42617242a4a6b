/*
 * Loads contact categories from mdb_contactcategory as ContactCategory records keyed by a string
 * code. ListAsync pairs a fixed query with the private Parser and hands both to
 * LegacyParser.ListAsync, which returns the records as an async stream.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record ContactCategory : LegacyRecord<string>
{
    required public string ReferenceCode { get; init; } = null!;
    required public string Subject { get; init; } = null!;
    required public bool IsActive { get; init; }

    /// <summary>
    /// Shows the subject after the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
    
    /// <summary>
    /// The same contactcategoryid column fills both Id and ReferenceCode through Context.Code, so
    /// the two hold the same value for each parsed row. Subject is read through Context.Description
    /// rather than TryParseString.
    /// </summary>
    private static ContactCategory Parser(DataReaderParserContext Context)
    {
        return new ContactCategory
        {
            // Base
            Id = Context.Code("contactcategoryid"),  
            
            // Custom
            ReferenceCode = Context.Code("contactcategoryid"),
            Subject = Context.Description("subject"),
            IsActive = Context.TryParseBool("isactive"),
        };
    }

    public static IAsyncEnumerable<ContactCategory> ListAsync(
        string ConnectionString, 
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Uses the same filter shape as the contact query, applied to subject: it keeps rows whose
        // subject lies strictly between the two code-point strings and whose eos equals 0, ordered
        // by id.
        const string SQL =
            """
            SELECT
                mdb_contactcategory.contactcategoryid AS contactcategoryid,
                mdb_contactcategory.subject AS subject,
                mdb_contactcategory.isactive AS isactive
            FROM
                mdb_contactcategory
            WHERE
                ConvertFromUTF32(65000) < mdb_contactcategory.subject 
                AND mdb_contactcategory.subject < ConvertFromUTF32(100000)
                AND mdb_contactcategory.eos = 0
            ORDER BY
                mdb_contactcategory.contactcategoryid
            """;
            
        return LegacyParser.ListAsync<ContactCategory>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);
    }
}
