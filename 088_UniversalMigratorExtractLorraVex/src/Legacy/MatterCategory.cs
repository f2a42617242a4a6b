/*
 * Loads matter category rows that are not marked deleted from the legacy database as
 * MatterCategory records, each with a subject plus the audit fields from AuditRecord. ListAsync
 * passes its query and the private Parser to LegacyParser.ListAsync, which maps the rows.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record MatterCategory : AuditRecord
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// As in Matter, the created and updated staff ids are read through DEFAULT_AUDIT_USER and
    /// AUDIT_USER respectively.
    /// </summary>
    private static MatterCategory Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(Constants.ID),
            Subject = Context.TryParseString(Constants.SUBJECT)!,
            Created_At = Context.Created_At(Constants.CREATED_AT),
            Updated_At = Context.Updated_At(Constants.UPDATED_AT),
            Created_By_StaffId = Context.Created_By_StaffId(Constants.DEFAULT_AUDIT_USER),
            Updated_By_StaffId = Context.Updated_By_StaffId(Constants.AUDIT_USER)
        };

    public static IAsyncEnumerable<MatterCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Uses the same deleted filter and ID ordering as the matter query, but against the
        // category table.
        string CommandText =
            $"SELECT * FROM {Constants.MATTER_CATEGORY_TABLE_NAME} WHERE `{Constants.IS_DELETED}` = 0 ORDER BY `{Constants.ID}`";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
