/*
 * Reads the legacy participant role lookup table, dbo.MatterParticipantRoles, into records holding
 * a reference code, subject and description. ListAsync supplies the query and the private Parser
 * to LegacyParser.ListAsync, which uses Parser to turn each row into a record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Represents the roles of matter participants, containing the reference code, subject, and description.
/// </summary>
internal record MatterParticipantRoles : LegacyRecord<string>
{
    /// <summary>
    /// The reference code.
    /// </summary>
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Subject.
    /// </summary>
    public required string Subject { get; init; }
    /// <summary>
    /// Description.
    /// </summary>
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ReferenceCode, Subject, Description]);
    }

    private static MatterParticipantRoles Parser(DataReaderParserContext Context)
    {
        // Id comes from the ParticipantRoleId column by literal name; the other three properties
        // find their columns through nameof, so each property name must stay equal to its selected
        // column.
        return new MatterParticipantRoles
        {
            Id = Context.TryParseString("ParticipantRoleId", true),
            ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
            Subject = Context.TryParseString(nameof(Subject), true),
            Description = Context.TryParseString(nameof(Description), true),
        };
    }

    public static IAsyncEnumerable<MatterParticipantRoles> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // No filter is applied, so every role row is listed.
        const string Command = """
			SELECT      mpr.ParticipantRoleId
			          , mpr.ReferenceCode
			          , mpr.Subject
			          , mpr.Description
			FROM        dbo.MatterParticipantRoles AS mpr;
			""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
