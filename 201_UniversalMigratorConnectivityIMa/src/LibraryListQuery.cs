/*
 * Base for paged library listings; PageSize falls back to ApiDefaults.PageSize when not
 * initialized.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public abstract record LibraryListQuery<TEndpoint> : LibraryQuery<TEndpoint> {

        public int PageSize { get; init; } = ApiDefaults.PageSize;
    }
}
