using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
/// Class MatterParticipatingContact
/// </summary>
internal record MatterParticipatingContact
    : LegacyRecord<long>
{

    /// <summary>
    /// Gets or sets the matter identifier.
    /// </summary>
    /// <value>The matter identifier.</value>
    public required long MatterId { get; init; }

    /// <summary>
    /// Gets or sets the contact identifier.
    /// </summary>
    /// <value>The contact identifier.</value>
    public required long ContactId { get; init; }

    /// <summary>
    /// Gets or sets the matter participating contact role identifier.
    /// </summary>
    /// <value>The matter participating contact role identifier.</value>
    public required long MatterParticipatingContactRoleId { get; init; }

    /// <summary>
    /// Gets or sets the display order.
    /// </summary>
    /// <value>The display order.</value>
    public required long DisplayOrder { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Maps one row of the matter participating contact table to a record. Each column goes through
    /// its own context helper, so matter, contact and role identifiers are read by different rules
    /// even though all three are stored as long values.
    /// </summary>
    static MatterParticipatingContact Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.RecordId(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERPARTICIPATINGCONTACTID_NAME),
            MatterId = Context.MatterId(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERID_NAME),
            ContactId = Context.PartyId(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_CONTACTID_NAME),
            MatterParticipatingContactRoleId = Context.TryParseLong(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_MATTERPARTICIPATINGCONTACTROLEID_NAME),
            DisplayOrder = Context.Sorter(BelroDexSchema.LMM_DT_MATTERPARTICIPATINGCONTACT_COLUMN_DISPLAYORDER_NAME)
        };

    /// <summary>
    /// Returns a lazy async sequence; no query runs until the caller enumerates it, and the token
    /// is passed through to the shared parser so enumeration can be cancelled.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from the schema class, so the column names used in Parser must
        // match what this query selects.
        var sql = BelroDexSchema.BELRODEX_MATTER_PARTICIPATINGCONTACT_TABLE_LIST;
        return LegacyParser.ListAsync<MatterParticipatingContact>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
