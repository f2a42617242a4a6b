/*
 * Endpoint for NoteJson records, passing EndpointTables.Note to EndpointBase as the table it works
 * against.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class NoteEndpoint : EndpointBase<NoteJson, ApiClient>
{
    public NoteEndpoint() : base(EndpointTables.Note)
    {
    }
}
