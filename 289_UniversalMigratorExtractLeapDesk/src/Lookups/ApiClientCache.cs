/*
 * Base for async-initialized caches that read lookup data through an injected API client builder.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal abstract class ApiClientCache
    : AsyncInitializer
{
    public required ApiClientBuilder ApiClients { protected get; init; }
}
