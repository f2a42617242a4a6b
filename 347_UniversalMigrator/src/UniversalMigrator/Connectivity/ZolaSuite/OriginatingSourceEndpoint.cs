/*
 * Fetches the CRM source dropdown list with one GET and streams each source to the caller.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;


public class OriginatingSourceEndpoint : Endpoint, IListEndpoint<OriginatingSourceJson>
{
  public async IAsyncEnumerable<OriginatingSourceJson> ListAsync(CancellationToken Token)
  {
    var RequestUri=AbsoluteUri("/api/CrmSource/listDropDownValues");
    var Response=await ApiClient.GetUriAsync<OriginatingSourceListJson>(RequestUri,Token).DefaultAwait();
    // A null response or a null list both yield an empty sequence instead of throwing.
    foreach(var Result in (Response?.CrmSources).EmptyIfNull())
    {
      yield return Result;
    }
  }
}//OriginatingSourceEndpoint
