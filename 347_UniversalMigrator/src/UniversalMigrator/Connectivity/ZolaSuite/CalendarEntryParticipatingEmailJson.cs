/*
 * Holds one e-mail participant of a calendar entry, read from JSON; debugger views show
 * PrimaryKeyId as the id and the address as data.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record CalendarEntryParticipatingEmailJson : JsonRecord
{
    public long PrimaryKeyId { get; init; }
    public string Email { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
                      => base.GetDebuggerDisplayBuilder(Builder)
                             .Id.Add(this.PrimaryKeyId)
                             .Data.Add(this.Email);
}
