/*
 * Reads each row of docket_attendee into a DocketAttendee record through LegacyParser.ListAsync,
 * with the private Parser mapping the four columns by name. AttendeeGroupId matches
 * Docket.AttendeeGroupId, so a docket's attendees are the records that share its group id.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record DocketAttendee : LegacyRecord<string>
{
    public required string? AttendeeGroupId { get; init; }
    public required string? UserId { get; init; }
    public required string? Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Notes);

    /// <summary>
    /// Id uses the null-forgiving operator and so assumes dav_id is present. dav_owner_id becomes
    /// UserId, and dav_comment becomes Notes, which the debugger display shows.
    /// </summary>
    private static DocketAttendee Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString("dav_id")!,
            AttendeeGroupId = Context.TryParseString("dav_dag_id"),
            UserId = Context.TryParseString("dav_owner_id"),
            Notes = Context.TryParseString("dav_comment"),
        };

    public static IAsyncEnumerable<DocketAttendee> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string command = @"
SELECT dav_id,
       dav_dag_id,
       dav_owner_id,
       dav_comment
FROM   docket_attendee";
        return LegacyParser.ListAsync<DocketAttendee>(ConnectionString, ConnectionType, Parser, command, Token);
    }
}
