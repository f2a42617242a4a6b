/*
 * Reads file-system entries from the remote API through the generic Endpoint base, keyed by string
 * ids. GetItemAsync escapes the id and appends it to a fixed prefix before handing off to the base
 * lookup, and GetRootAsync and ListAsync build on it to fetch the root entry or the direct
 * children of an entry. A download takes two POST calls with the same JSON body: the first returns
 * a token, and the second, sent to a URI extended by that token, returns the file content.
 * ListVersionsAsync posts the id and path and returns the versions the server reports.
 */
using System.Collections.Immutable;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

public class FileSystemEntryEndpoint : Endpoint<string,
    FileSystemEntryJson>
{
    protected override string GetPageFragment()
    {
        return Le;
    }
    
    public override async Task<FileSystemEntryJson?> GetItemAsync(string Id, CancellationToken Token = default)
    {
        // Escaping keeps ids that contain '/', spaces or '?' from changing the request path; for
        // example "a b/c" becomes "a%20b%2Fc".
        string EncodedId = Uri.EscapeDataString(Id);
        string Target = Le + EncodedId;
        return await base.GetItemAsync(Target, Token);
    }
    
    public string RootId { get; } = "root";
    
    public virtual async Task<FileSystemEntryJson?> GetRootAsync(
        CancellationToken Token = default)
    {
        return await GetItemAsync(RootId, Token);
    }
    
    public async IAsyncEnumerable<FileSystemEntryJson> ListAsync(string Id,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Only the entry's own Children list is yielded and nested children are not walked, so a
        // missing entry or null Children yields an empty sequence.
        FileSystemEntryJson? Root =
            await GetItemAsync(Id, Token).DefaultAwait();
        
        if (Root is {Children: { }})
        {
            foreach (FileSystemEntryJson Entry in
                Root.Children
                    .EmptyIfNull())
            {
                yield return Entry;
            }
        }
    }
    
    public async Task<TemporaryFile?> DownloadAsync(FileSystemEntryJson Value)
    {
        return await DownloadAsync(Value.Id, Value.Path, Value.Revision);
    }
    
    public async Task<TemporaryFile?> DownloadAsync(
        string Id,
        string Path,
        string? Revision = null)
    {
        // Stays null unless both requests succeed; the catch below swallows every exception, so
        // callers get null rather than an error for network, parsing or token failures.
        TemporaryFile? ret = default;
        try
        {
            // Pairs with blank values are dropped, so a null Revision, or a blank id or path, is
            // left out of the body instead of being sent as empty.
            Dictionary<string,
                string?> Content = new[]
                {
                    (La, Id),
                    (Lh, Path),
                    (Li, Revision),
                }.Where(x => x.Item2.IsNotBlank())
                    .ToDictionary(x => x.Item1, x => x.Item2);
            
            string RequestUri = ApiClient.AbsoluteUri(Lc);
            IHttpRequestMessageBuilder Request = ApiClient.CreateBuilder()
               .HttpPost()
               .Uri(RequestUri)
               .JsonContent(Content);
            HttpResponseMessage Response = await ApiClient
               .HttpRequestMessageSender
               .SendAsync(Request)
               .DefaultAwait();
            TokenResponseJson? TokenResponse = await Response
               .ReadAsJsonAsync<TokenResponseJson>(
                    ConfiguredJsonSerializers.Default)
               .DefaultAwait();
            string? DownloadModuleToken = TokenResponse?.Token;
            
            // Without a token no second request is made and the result stays null.
            if (DownloadModuleToken is not null)
            {
                // The same body is sent again to the token-specific URI; the token is appended
                // without escaping.
                string AttachmentRequestUri = ApiClient
                   .AbsoluteUri(Lc + "/" +
                        DownloadModuleToken);
                IHttpRequestMessageBuilder AttachmentRequest = ApiClient
                   .CreateBuilder()
                   .HttpPost()
                   .Uri(AttachmentRequestUri)
                   .JsonContent(Content);
                HttpResponseMessage AttachmentResponse = await ApiClient
                   .HttpRequestMessageSender
                   .SendAsync(AttachmentRequest)
                   .DefaultAwait();
                ret = await AttachmentResponse
                   .ReadSuccessAsTemporaryFileAsync()
                   .DefaultAwait();
            }
        }
        catch (Exception e)
        {
            e.Ignore();
        }
        
        return ret;
    }
    
    public async Task<ImmutableList<FileSystemEntryJson>>
        ListVersionsAsync(
            FileSystemEntryJson Value)
    {
        return await ListVersionsAsync(Value.Id, Value.Path);
    }
    
    public async Task<ImmutableList<FileSystemEntryJson>> ListVersionsAsync(
        string Id, string Path)
    {
        // Both keys are always sent, even when null, because there is no blank filtering here;
        // there is also no try block, so request and parsing errors reach the caller.
        Dictionary<string, string?> Content = new ()
        {
            {La, Id}, {Lh, Path}
        };
        
        string RequestUri = ApiClient.AbsoluteUri(Lb);
        IHttpRequestMessageBuilder Request = ApiClient.HttpRequestMessageBuilder
           .HttpPost()
           .Uri(RequestUri)
           .JsonContent(Content);
        HttpResponseMessage HttpResponse = await ApiClient
           .HttpRequestMessageSender
           .SendAsync(Request)
           .DefaultAwait();
        ImmutableList<FileSystemEntryJson>? Response =
            await HttpResponse
               .ReadAsJsonAsync<ImmutableList<FileSystemEntryJson>>(
                    ConfiguredJsonSerializers.Default)
               .DefaultAwait();
        // A null JSON body becomes an empty list, so callers never receive null.
        return Response ?? ImmutableList<FileSystemEntryJson>.Empty;
    }
}
