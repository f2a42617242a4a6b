/*
 * Checks a calendar entry packet and then accepts it. It passes the subject to Require, throws
 * when the start date is missing, and looks up the creator in Users.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryPacket, Include_CalendarEntry>
{
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    protected override Task<string> InjectItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        Require(Input, Input.Final.Subject);

        // An entry with no start date is rejected outright with an invalid-value exception,
        // whatever Require decided about the subject.
        if (!Input.Final.Date.From.HasValue)
            throw StorageAccess.InvalidValue(Input, Input.Final.Date.From, x => x.Final.Date.From);

        // The result of the lookup is discarded. The call is kept only for its check on the
        // creator id.
        StorageAccess.GetOrThrow(Input, Users, x => x.Final.Created.By.Id);

        return Task.FromResult(Accept(Input));
    }
}
