using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Extract.GoogleDrive.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Logger.Items;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

/// <summary>
/// Serves as a base implementation for all Google Drive agent types.
/// </summary>
/// <typeparam name="TData">The <see cref="Type"/> of data produced by the agent.</typeparam>
/// <typeparam name="TOptions">The <see cref="Type"/> of configuration options utilized by the agent.</typeparam>
internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
{
    /// <summary>
    /// Gets an <see cref="ApiClientInfoResults"/> for accessing Google APIs.
    /// </summary>
    public required Common.Google.Agents.ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Gets a mechanism for controlling outgoing requests.
    /// </summary>
    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }
    
    /// <summary>
    /// Returns maximum number of items that should be processed concurrently, or <see langword="null"/> if unlimited.
    /// </summary>
    protected override int? Maximum_Concurrent_Items()
    {
        // Concurrency is capped by the web request limit, since each item here is processed
        // through outgoing requests.
        return AgentConcurrency.WebRequests;
    }
    /// <summary>
    /// Serializes with the shared API client serializer instance, so output matches the settings
    /// used for client payloads.
    /// </summary>
    protected static string Serialize<T>(T Content)
        => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

    /// <summary>
    /// Returns an empty string when no default client is set, so callers never receive null for a
    /// view link.
    /// </summary>
    protected string GetViewUrl(object Input)
    {
        var View_Url = "";
        var Client = ApiClients.DefaultClient;
        if (Client is not null)
            View_Url = Client.GetViewUrl(Input);
        return View_Url;
    }
}
