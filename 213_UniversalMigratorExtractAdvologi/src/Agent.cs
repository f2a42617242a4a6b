/*
 * Base class for Advologix extract agents. Each item is converted only when a default API client
 * exists, and the work is then handed to the subclass overload that takes that client. Items run
 * concurrently up to the web request limit. Static helpers map deleted, active and picklist flags
 * to packet statuses, gather content document links and serialize content with the shared
 * serializer. GetViewUrl also reads the default client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Sealed so every subclass goes through the client check; with no default client the item
    /// produces an empty sequence rather than an error.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object> Results = AsyncEnumerable.Empty<object>();
        var ApiClient = ApiClients.DefaultClient;

        if (ApiClient is not null)
        {
            Results = ConvertItemAsync(Input, InputContext, ApiClient);
        }

        return Results;
    }

    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, ApiClient ApiClient);
    protected override int? Maximum_Concurrent_Items() { return AgentConcurrency.WebRequests; }

    /// <summary>
    /// Fetches the associations for the content document and keeps the distinct, non-blank linked
    /// entity ids, so links A, A and a blank one give [A].
    /// </summary>
    protected static async Task<List<string>> GetContentLinksAsync(string ContentId, ContentDocumentAssociationLookup_ByContentDocumentId Relationships)
    {
        var ContentDocumentLinks = (await Relationships.GetByContentDocumentIdAsync(ContentId))
            .Select(x => x.LinkedEntityId)
            .WhereIsNotBlank()
            .Distinct()
            .ToList()
            ;

        //
        // NOTE: At least one entry is required.
        //

        if (ContentDocumentLinks.IsEmpty())
        {
            // With no associations the result is a one-element list holding an empty string, so a
            // loop over the links still runs once.
            ContentDocumentLinks.Add(string.Empty);
        }

        return ContentDocumentLinks;
    }

    /// <summary>
    /// Deleted wins over IsActive; otherwise IsActive decides, so IsDeleted false with IsActive
    /// false gives Archived.
    /// </summary>
    protected static PacketStatus GetPacketStatus(JsonBase Input, bool IsActive)
    {
        var Status = GetPacketStatus(Input);

        if (Status is not PacketStatus.Deleted)
        {
            Status = IsActive ? PacketStatus.Active : PacketStatus.Archived;
        }

        return Status;
    }

    protected static PacketStatus GetPacketStatus(JsonBase Input)
    {
        var Status = PacketStatus.Active;

        if (Input.IsDeleted)
        {
            Status = PacketStatus.Deleted;
        }

        return Status;
    }

    /// <summary>
    /// Picklist items carry no deleted flag here, so an inactive item maps to Archived and an
    /// active one to Active.
    /// </summary>
    protected static PacketStatus GetPacketStatus(PicklistItemJson Input)
    {
        var Status = PacketStatus.Active;

        if (!Input.Active)
        {
            Status = PacketStatus.Archived;
        }

        return Status;
    }

    protected static string Serialize<T>(T Content) { return ApiClientBaseSerializers.Default.Serialize(Content); }

    /// <summary>
    /// Returns an empty string when no default client is configured.
    /// </summary>
    protected string GetViewUrl(object Input)
    {
        var Result = string.Empty;
        var ApiClient = ApiClients.DefaultClient;

        if (ApiClient is not null)
        {
            Result = ApiClient.GetViewUrl(Input);
        }

        return Result;
    }
}
