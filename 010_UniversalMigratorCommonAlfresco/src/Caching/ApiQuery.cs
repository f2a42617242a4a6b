/*
 * Streams records of one JSON type from the server through the endpoint that the default API
 * client returns for that type. The parameterless override reads the shared client info and passes
 * the default client and user to the virtual overload, which subclasses may override. The base
 * overload accepts only list endpoints and throws for any other case.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Agents;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson> where TJson : JsonBase, new()
{
   public required ApiClientInfoResults ApiClients { protected get; init; }
   protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
   {
      var ApiClientInfo = ApiClients.DefaultClient;
      // If there is no default client or no default user, the sequence ends empty instead of
      // throwing.
      if(ApiClientInfo is null)
      {
         yield break;
      }
      var DefaultUser = ApiClients.DefaultUser;
      if(DefaultUser is null)
      {
         yield break;
      }
      await foreach(var JsonProperty in GetValuesAsync(ApiClientInfo, DefaultUser, Token).DefaultAwait())
      {
         yield return JsonProperty;
      }
   }
   protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, PersonJson User, CancellationToken Token)
   {
      IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();
      // A type with no endpoint, or with an endpoint that is not a list endpoint, throws instead
      // of returning an empty sequence.
      if(ApiClient.GetEndpoint<TJson>() is { } Endpoint)
      {
#pragma warning disable IDISP001 // Do not dispose created
         switch(Endpoint)
         {
            case ListEndpoint<TJson> TypedListEndpoint:
               // The `with` expression copies the endpoint's query and sets its thread count to
               // the shared web-request concurrency limit.
               Result = TypedListEndpoint.GetQuery() with
               {
                  Threads = AgentConcurrency.WebRequests
               };
               break;
            default:
               throw new OperationNotImplementedForTypeException<TJson>();
         }
#pragma warning restore IDISP001 // Do not dispose created
      }
      else
      {
         throw new OperationNotImplementedForTypeException<TJson>();
      }
      return Result;
   }
}
