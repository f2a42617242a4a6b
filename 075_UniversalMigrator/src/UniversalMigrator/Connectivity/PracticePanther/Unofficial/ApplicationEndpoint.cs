/*
 * Manages application registrations: lists them through the inherited JSON endpoint, deletes one
 * by key, and creates or updates one through a shared form post. Creation and update differ only
 * in the path the shard supplies. Both first fetch a request-verification token and send it with
 * the request's fields. The reply's Id is returned as the new or updated application's identifier.
 */
using HtmlAgilityPack;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class ApplicationEndpoint : JsonEndpoint<ApplicationListJson>
{
    public ApplicationEndpoint(ApiClient ApiClient)
        : base(ApiClient, ApiClient.Shard.ApplicationsListApi)
    {
    }

    public Task DeleteAsync(string Key, CancellationToken token = default)
    {
        // The key is appended to the delete path with no separator, so the shard's path must end
        // where the key belongs. The HTML reply is awaited but not passed back to the caller.
        var absoluteUri = ApiClient.Shard.ApplicationsDeleteApi + Key;
        var message = ApiClient.Builder.HttpPost().Uri(AbsoluteUri(absoluteUri));
        return GetHtmlAsync(message, token);
    }

    public Task<string?> CreateAsync(ApplicationRequest Input, CancellationToken Token = default)
    {
        var fragment = ApiClient.Shard.ApplicationsCreateApi;
        return UpsertAsync(Input, fragment, Token);
    }

    public Task<string?> UpdateAsync(ApplicationRequest Input, CancellationToken Token = default)
    {
        var fragment = ApiClient.Shard.ApplicationsUpdateApi;
        return UpsertAsync(Input, fragment, Token);
    }

    public async Task<string?> UpsertAsync
    (
        ApplicationRequest Input,
        string Fragment,
        CancellationToken Token = default
    )
    {
        string? ret = null;
        string? formKey = await ApiClient.RequestVerification.GetAsync(Token).DefaultAwait();
        // If no verification token comes back as a non-blank value, nothing is posted and the
        // method returns null.
        if (formKey.IsNotBlank())
        {
            var args = new Dictionary<string, string>();
            args.Add(Input.ToDictionary(), false);
            // The token is added after the request's own fields.
            args.Add(InputNodeNames.RequestVerificationToken, formKey);
            var message = ApiClient.Builder.HttpPost()
                .Uri(AbsoluteUri(Fragment))
                .FormContent(args);
            // The reply is read as a record carrying an Id. A missing or unparsable reply leaves
            // the result null.
            var response = await GetJsonAsync<IdRecord<string>>(message, Token).DefaultAwait();
            ret = response?.Id;
        }

        return ret;
    }
}
