/*
 * Streams the rows of the MatterRelationship table as MatterParticipatingContact records, each
 * linking a matter to a contact and a contact role. The private Parser is handed to
 * LegacyParser.ListAsync. It takes the record Id from MatterRelationshipID, reads the status
 * through PcLawParser, and turns the numeric RelationshipCode into a
 * MatterParticipatingContactType.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record MatterParticipatingContact : LegacyRecord<long>
{
    public required RecordStatus                   Status        { get; init; }
    public required long                           MatterId      { get; init; }
    public required MatterParticipatingContactType Type          { get; init; }
    public required long                           ContactRoleId { get; init; }
    public required long                           ContactId     { get; init; }

    /// <summary>
    /// Adds only the relationship type to what the base display already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);

    static MatterParticipatingContact Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("MatterRelationshipID"),
            Type = Context.TryParseLong("RelationshipCode") switch
            {
                1  => MatterParticipatingContactType.Unknown1,
                2  => MatterParticipatingContactType.Unknown2,
                4  => MatterParticipatingContactType.Unknown4,
                8  => MatterParticipatingContactType.Unknown8,
                16 => MatterParticipatingContactType.RelatedContact,
                _  => MatterParticipatingContactType.Unknown,
            },
            Status        = PcLawParser.TryParseRecordStatus(Context, "RecordStatus"),
            MatterId      = Context.TryParseLong("MatterID"),
            ContactId     = Context.TryParseLong("ContactID"),
            ContactRoleId = Context.TryParseLong("ContactRoleID"),
        };
    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(
        string              ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken   Token = default)
    {
        // Returns rows of every record status, since no filter is applied; the selected column
        // names must match the ones Parser reads.
        var statement = "SELECT RecordStatus, MatterRelationshipID, MatterID, RelationshipCode, ContactID, ContactRoleID FROM MatterRelationship;";

        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      statement,
                                      Token);
    }
}
