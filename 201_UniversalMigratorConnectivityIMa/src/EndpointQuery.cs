/*
 * Root query record: every query must be given an Endpoint of type TEndpoint when it is
 * initialized.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public abstract record EndpointQuery<TEndpoint> : DisplayRecord {

        public required TEndpoint Endpoint { get; init; }
    }
}
