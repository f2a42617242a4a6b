/*
 * Reads contact-role lookup rows from the legacy database into immutable records that hold an Id
 * and a Subject text. ListAsync passes the schema's list query and the private Parser to
 * LegacyParser.ListAsync, which calls Parser to build each record. The debugger display appends
 * Subject to the base display.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
/// Class MatterParticipatingContactRole
/// </summary>
internal record MatterParticipatingContactRole
    : LegacyRecord<long>
{

    /// <summary>
    /// Gets or sets the subject.
    /// </summary>
    /// <value>The subject.</value>
    public required string Subject { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Subject is filled from the role's description column, so the property name and its source
    /// column differ.
    /// </summary>
    static MatterParticipatingContactRole Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.RecordId(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACTROLE_COLUMN_MATTERPARTICIPATINGCONTACTROLEID_NAME),
            Subject = Context.Description(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACTROLE_COLUMN_DESCRIPTION_NAME),
        };

    public static IAsyncEnumerable<MatterParticipatingContactRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = BelroDexSchema.BELRODEX_MATTER_PARTICIPATINGCONTACT_ROLE_TABLE_LIST;
        return LegacyParser.ListAsync<MatterParticipatingContactRole>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
