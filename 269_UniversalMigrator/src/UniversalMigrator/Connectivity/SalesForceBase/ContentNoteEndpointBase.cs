namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ContentNoteEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
    where TDefaultJson : Json.JsonBase, new()
    where TApiClient : ApiClientBase
{
    /// <summary>
    /// The string is the API object name the base uses for its requests.
    /// </summary>
    public ContentNoteEndpointBase() : base("ContentNote") { }
}
