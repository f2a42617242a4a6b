using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.MailChimp;

/// <summary>
/// Fetches one page of Take items from offset Skip through the endpoint.
/// </summary>
public delegate Task<ImmutableArray<TData>> GetPageAsync<TEndpoint, TData>(TEndpoint ApiClient, int Skip, int Take);
