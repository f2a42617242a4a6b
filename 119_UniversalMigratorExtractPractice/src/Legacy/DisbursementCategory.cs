/*
 * Reads legacy disbursement category rows into immutable records that hold a reference code,
 * subject, description and deleted flag on top of the audit fields. ListAsync passes the static
 * Parser and the record name to LegacyParser.ListAsync, which returns the results as an async
 * stream.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record DisbursementCategory : AuditRecord<long>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// This flag is filled through Context.IsDeleted rather than the ParseBool call that Contact
    /// uses for its flag.
    /// </summary>
    public required bool IsDeleted { get; init; }

    /// <summary>
    /// Adds nothing to the base display; the override only passes the builder through.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Reads each column by name. The audit fields come from the same CreatedOn, LastUpdatedOn,
    /// CreatedBy, LastUpdatedBy and Hashkeyup columns that the other legacy records use.
    /// </summary>
    private static DisbursementCategory Parser(DataReaderParserContext Context) =>
        new DisbursementCategory
        {
            Id = Context.TryParseLong("Id"),
            ReferenceCode = Context.TryParseString("ReferenceCode"),
            Subject = Context.TryParseString("Subject"),
            Description = Context.TryParseString("Description"),
            IsDeleted = Context.IsDeleted("IsDeleted"),
            UniqueId = Context.UniqueId("Hashkeyup"),
            Created_At = Context.CreatedOn("CreatedOn"),
            Updated_At = Context.LastUpdatedOn("LastUpdatedOn"),
            Created_By_UserName = Context.CreatedBy("CreatedBy"),
            Updated_By_UserName = Context.LastUpdatedBy("LastUpdatedBy")
        };

    public static IAsyncEnumerable<DisbursementCategory> ListAsync(string ConnectionString,
                                                                   DatabaseConnectionType ConnectionType,
                                                                   CancellationToken Token = default)
    {
        // This becomes "DisbursementCategory", which ties the query text to the record name.
        var sqlText = nameof(DisbursementCategory);

        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      sqlText,
                                      Token);
    }
}
