/*
 * Loads every row of the legacy dbo.MatterParticipant table as MatterParticipant records, which
 * link an account and a participant under a role code with a display order. ListAsync passes its
 * query and Parser to LegacyParser.ListAsync, and Parser reads each row by column name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Represents a matter participant, containing account ID, participant ID and role reference code.
/// </summary>
internal record MatterParticipant : LegacyRecord<string>
{
    /// <summary>
    /// The display order.
    /// </summary>
    public required long DisplayOrder { get; init; }
    /// <summary>
    /// The account ID.
    /// </summary>
    public required string AccountId { get; init; }
    /// <summary>
    /// The participant ID.
    /// </summary>
    public required string ParticipantId { get; init; }
    /// <summary>
    /// The role reference code.
    /// </summary>
    public required string RoleReferenceCode { get; init; }

    /// <summary>
    /// The debugger view shows the role code as data and both IDs as labelled postfix expressions.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(AccountId, nameof(AccountId))
            .Postfix.AddExpression(ParticipantId, nameof(ParticipantId))
            .Data.Add(RoleReferenceCode);
    }

    private static MatterParticipant Parser(DataReaderParserContext Context)
    {
        // Id and RoleReferenceCode are read from the literal column names MatterParticipantId and
        // RoleRefCode, since the query has no aliases; the other properties use nameof, so
        // renaming one of them changes which column is read and breaks the lookup unless the query
        // is aliased to match.
        return new MatterParticipant
        {
            Id = Context.TryParseString("MatterParticipantId", true),
            DisplayOrder = Context.TryParseLong(nameof(DisplayOrder)),
            AccountId = Context.TryParseString(nameof(AccountId), true),
            ParticipantId = Context.TryParseString(nameof(ParticipantId), true),
            RoleReferenceCode = Context.TryParseString("RoleRefCode", true),
        };
    }

    public static IAsyncEnumerable<MatterParticipant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Command = """
								SELECT      mp.MatterParticipantId
								          , mp.DisplayOrder
								          , mp.AccountId
								          , mp.ParticipantId
								          , mp.RoleRefCode
								FROM        dbo.MatterParticipant AS mp;
								""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
