/*
 * Passes the object name "ContentDocumentHistory" to the shared generic endpoint base, so that
 * base does all the work for this object.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ContentDocumentHistoryEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
    where TDefaultJson : Json.JsonBase, new()
    where TApiClient : ApiClientBase
{
    public ContentDocumentHistoryEndpointBase() : base("ContentDocumentHistory") { }
}
