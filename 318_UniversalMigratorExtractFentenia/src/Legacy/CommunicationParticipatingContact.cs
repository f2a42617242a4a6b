/*
 * Reads each row of the legacy communicationmembers table as a record that links one person to one
 * communication with a role. ListAsync selects the columns under aliases equal to the property
 * names. It passes that query with Parser to __CustomParser.ListAsync, which returns the records
 * as an async sequence.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record CommunicationParticipatingContact : LegacyRecord<long>
{
    public required long PeopleId { get; init; }

    public required long CommunicationId { get; init; }

    public required CommunicationParticipantRole Role { get; init; }

    /// <summary>
    /// Shows Role in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Role);

    /// <summary>
    /// Reads the membertype column as a long and converts it with
    /// CommunicationParticipantRoles.Parse. Codes other than 0, 1 or 2 therefore become Unknown
    /// instead of failing; for example, 5 yields Unknown.
    /// </summary>
    private static CommunicationParticipatingContact Parser(DataReaderParserContext Context)
    {
        var memberTypeId = Context.TryParseLong(nameof(Role));
        var role = CommunicationParticipantRoles.Parse(memberTypeId);

        return new()
        {
            Id = Context.Id(nameof(Id)),
            PeopleId = Context.TryParseLong(nameof(PeopleId)),
            CommunicationId = Context.TryParseLong(nameof(CommunicationId)),
            Role = role
        };
    }

    public static IAsyncEnumerable<CommunicationParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var genericQuery = @"SELECT [communicationmembers].[communicationmembersseq] AS [" + nameof(Id) + @"],
       [communicationmembers].[membertype] AS [" + nameof(Role) + @"],
       [communicationmembers].[psidseq] AS [" + nameof(PeopleId) + @"],
       [communicationmembers].[communicationseq] AS [" + nameof(CommunicationId) + @"]
FROM [communicationmembers]";
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, genericQuery, Token);
    }
}
