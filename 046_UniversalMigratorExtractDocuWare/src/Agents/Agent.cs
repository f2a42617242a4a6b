/*
 * Base class for the DocuWare extraction agents. It limits concurrency to the shared web-request
 * level and builds view URLs from the default API client. It also composes ids by passing cabinet,
 * document, version or field parts to Frame.AggregateId. The sealed ConvertItemAsync wraps the
 * default client and user in an AgentContext and passes each item to the abstract overload. The
 * helpers return an empty string when an input is blank or the client is absent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Common.DocuWare.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Ties how many items are handled at once to the shared web-request limit in AgentConcurrency.
    /// </summary>
    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }

    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected string GetUserManagementUrl()
    {
        return GetViewUrl(x => x.GetUserManagementUri());
    }

    protected string GetCabinetManagementUri()
    {
        return GetViewUrl(x => x.GetCabinetManagementUri());
    }

    protected string GetDocumentViewUri(DocumentFileJson Input)
    {
        return GetViewUrl(x => x.GetDocumentViewUri(Input));
    }

    protected string GetVersionListUri(DocumentFileJson Input)
    {
        return GetViewUrl(x => x.GetVersionListUri(Input));
    }

    /// <summary>
    /// Runs Getter against the default client only; with no default client the URL comes back empty
    /// rather than as an error.
    /// </summary>
    protected string GetViewUrl(Func<ApiClient, string> Getter)
    {
        var get = string.Empty;
        if (ApiClients.DefaultClient is { } client)
        {
            get = Getter(client);
        }

        return get;
    }

    protected static bool IsCoreFieldName(string DbFieldName)
    {
        var get = false;
        // Only names starting with FIELD_ count as core, and the match is case-sensitive, so
        // field_x is not core.
        if (DbFieldName.AsText().StartsWith("FIELD_"))
        {
            get = true;
        }

        return get;
    }

    protected static string GetCustomFieldDefinitionId(
        string ParentType,
        string GroupId,
        string DbFieldName)
    {
        var get = string.Empty;
        // All three parts must be non-blank or the id is empty; ParentType "DocumentFile", GroupId
        // "c1", DbFieldName "INVOICE_NO" go to AggregateId in that order.
        if (ParentType.IsNotBlank() &&
            GroupId.IsNotBlank() &&
            DbFieldName.IsNotBlank())
        {
            get =
                Frame.AggregateId(ParentType, GroupId, DbFieldName);
        }

        return get;
    }

    protected static string GetMatterId(string CabinetId)
    {
        return CabinetId ?? string.Empty;
    }

    protected static string GetUserId(string UserId)
    {
        return UserId ?? string.Empty;
    }

    protected static string GetUserId_FromDbName(string DbName, UserApiCache_ByDbName Users)
    {
        // When the lookup yields no user, the DbName itself is returned (empty for null), so the
        // result is never null.
        var get = DbName ?? string.Empty;
        if (Users.ByIds.TryGetValue(DbName)?.OnlyOrDefault() is { } user)
        {
            get = GetUserId(user.Id);
        }

        return get;
    }

    protected static string GetDocumentFileVersionId(string CabinetId, long? DocumentId, string VersionLabel)
    {
        var get = string.Empty;
        // Needs a non-blank cabinet and a document id, while VersionLabel is used as given;
        // cabinet "c1", document 42, label "2" yield the parts "c1", "42", "2".
        if (CabinetId.IsNotBlank() &&
            DocumentId.HasValue)
        {
            var documentId = DocumentId.GetValueOrDefault();

            get = Frame.AggregateId(CabinetId, $"{documentId}", VersionLabel);
        }

        return get;
    }

    protected static string GetDocumentFileId(string CabinetId, long? DocumentId)
    {
        var get = string.Empty;
        if (CabinetId.IsNotBlank() &&
            DocumentId.HasValue)
        {
            var documentId = DocumentId.GetValueOrDefault();

            get = Frame.AggregateId(CabinetId, $"{documentId}");
        }

        return get;
    }

    /// <summary>
    /// Sealed so every agent shares one guard: unless both a default client and a default user
    /// exist, the item yields an empty sequence and the abstract overload is never called.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(
        TData Input,
        QueryExtractorInputContext InputContext)
    {
        var get = AsyncEnumerable.Empty<object>();
        if (ApiClients.DefaultClient is { } client)
        {
            if (ApiClients.DefaultUser is { } user)
            {
                var context = new AgentContext
                {
                    ApiClient = client,
                    User = user,
                };

                get =
                    ConvertItemAsync(Input, InputContext, context);
            }
        }

        return get;
    }

    protected abstract IAsyncEnumerable<object> ConvertItemAsync(
        TData Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context);
}
