/*
 * Calls the cabinet API over authenticated HTTP GET requests to read one cabinet or all cabinets,
 * and cleans up the workspace attribute numbers in the list result.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public partial class CabinetEndpoint : Endpoint
{
   public CabinetEndpoint(ApiClient Client) : base(Client)
   {
   }
   public Task<CabinetJson> GetAsync(CabinetGetRequest Request, CancellationToken Token = default)
   {
      string Uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri($"{CabinetApi.V4}/{Request.CabinetId}/attribute", null);
      IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);
      // ThrowIfNullAsync turns a null JSON response into an exception instead of returning null.
      return ApiClient.AcceptJsonAsync<CabinetJson>(ApiClient.DefaultSender, Builder, Token).ThrowIfNullAsync();
   }
   public async Task<ImmutableList<CabinetJson>> ListAsync(CancellationToken Token = default)
   {
      string Uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(CabinetApi.V4, null);
      IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);
      // A null response gives an empty list. An attribute number that is null or below 1 becomes
      // null, for example 0 gives null, and any other number is passed through
      // AttributeDefinitions.NormalizeIdUpper.
      return (await ApiClient.AcceptJsonAsync<ImmutableList<CabinetJson>>(ApiClient.DefaultSender, Builder, Token))?.Select(x => x with
      {
         WsAttrNum = x.WsAttrNum == null || x.WsAttrNum < 1 ? null : AttributeDefinitions.NormalizeIdUpper(x.WsAttrNum.Value),
         WsOrgAttrNum = x.WsOrgAttrNum == null || x.WsOrgAttrNum < 1 ? null : AttributeDefinitions.NormalizeIdUpper(x.WsOrgAttrNum.Value)
      }).ToImmutableList() ?? [];
   }
}
