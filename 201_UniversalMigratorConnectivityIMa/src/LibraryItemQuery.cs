/*
 * Targets a single item by adding a required Id to the library scope.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public abstract record LibraryItemQuery<TEndpoint> : LibraryQuery<TEndpoint> {

        public required string Id { get; init; }
    }
}
