/*
 * Scopes an endpoint query to one library of one customer; CustomerId and Library must both be
 * set.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public abstract record LibraryQuery<TEndpoint> : EndpointQuery<TEndpoint> {

        public required long CustomerId { get; init; }

        public required string Library { get; init; }
    }
}
