using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Endpoints for working with NetDocuments API
/// <see cref="CabinetAttributeDefinitionJson"> Cabinet Attributes</see>.
/// </summary>
public class CabinetAttributeEndpoint : Endpoint
{
	/// <summary>Use <see cref="EndpointFactory.GetCabinetAttributeEndpoint"/> to get a new instance of this class.</summary>
	/// <param name="Client"><inheritdoc cref="Endpoint(ApiClient)" path="/param[@name='Client']"/></param>
	public CabinetAttributeEndpoint(ApiClient Client)
		: base(Client) { }

	/// <inheritdoc cref="CabinetAttributeChangeRequest.AttributeIds"/>
	private IDictionary<string, string> GetData(CabinetAttributeChangeRequest Data)
	{
		// IDs go into the form as one comma-joined, lower-normalized list under the key ids; an
		// empty list sends an empty value.
		string             ids  = Data.AttributeIds.Select(AttributeDefinitions.NormalizeIdLower)
		                              .Select(x => $"{x}")
		                              .JoinComma();
		// A single entry is sent, so add and remove share this body format.
		Dictionary<string, string> data         = new Dictionary<string, string> {{ "ids", ids }};
		return data;
	} //GetData()

	/// <summary>
	/// Adds the <paramref name="AttributeIds">Profile Attribute IDs</paramref> to the cabinet
	/// identified by <paramref name="CabinetId"/>.
	/// </summary>
	/// <param name="CabinetId"><inheritdoc cref="CabinetAttributeChangeRequest.CabinetId" path="/summary"/></param>
	/// <param name="AttributeIds"><inheritdoc cref="CabinetAttributeChangeRequest.AttributeIds" path="/summary"/></param>
	/// <param name="Token"><inheritdoc cref="Endpoint.AddAsync(IWorkspaceInfo,CancellationToken)" path="/param[@name='Token']"/></param>
	/// <returns><inheritdoc cref="AddAsync(CabinetAttributeAddRequest,CancellationToken)" path="/returns"/></returns>
	/// <exception cref="Exception"><inheritdoc cref="AddAsync(CabinetAttributeAddRequest,CancellationToken)" path="/exception"/></exception>
	public Task AddAsync(string CabinetId, IEnumerable<long> AttributeIds, CancellationToken Token = default)
	{
		// The IDs are snapshotted into an immutable list, so later changes to the caller's
		// sequence do not affect the request.
		CabinetAttributeAddRequest request = new CabinetAttributeAddRequest
		                                     {
			                                     CabinetId    = CabinetId,
			                                     AttributeIds = AttributeIds.ToImmutableList(),
		                                     };
		return AddAsync(request, Token);
	} //AddAsync()

	/// <summary>
	/// Removes the given profile attribute IDs from the cabinet; it mirrors AddAsync but targets
	/// the remove path.
	/// </summary>
	public Task RemoveAsync(string CabinetId, IEnumerable<long> AttributeIds, CancellationToken Token = default)
	{
		// The IDs are snapshotted into an immutable list, as in AddAsync.
		CabinetAttributeRemoveRequest request = new CabinetAttributeRemoveRequest
		                                        {
			                                        CabinetId    = CabinetId,
			                                        AttributeIds = AttributeIds.ToImmutableList(),
		                                        };
		return RemoveAsync(request, Token);
	} //RemoveAsync()

	/// <summary>
	/// <inheritdoc cref="AddAsync(string,IEnumerable{long})" path="/summary"/>
	/// <br/>Specifies the parameters of the HTTP POST Form Content
	/// as required by NetDocuments for the request; see
	/// <see href="https://docs.vault.com/folder-attributes#links-to-cabinets-/-folders">NetDocuments Cabinet Attribute Documentation</see>.
	/// </summary>
	/// <param name="Request">Public API Client <see cref="ApiClient.Application">Application</see>
	/// and <see cref="CabinetAttributeChangeRequest.AttributeIds">Profile Attribute IDs</see>
	/// to add to the cabinet
	/// identified by <see cref="CabinetAttributeChangeRequest.CabinetId">Cabinet ID</see>.
	/// </param>
	/// <param name="Token">A cancellation signal.</param>
	/// <returns>
	/// <list type="number">
	/// <item>
	/// A <see cref="Task">Task</see>
	/// that completes when the cabinet has been updated.</item>
	/// <item>A <see cref="Task">Task</see>
	/// that throws an ArgumentException when the:
	/// <see cref="CabinetAttributeChangeRequest.AttributeIds">Profile Attribute IDs</see> includes a key
	/// for an invalid attribute.</item>
	/// </list>
	/// </returns>
	/// <exception cref="Exception"><see cref="ApiClient.AcceptJsonAsync{TJsonModel}(IHttpRequestMessageBuilder,CancellationToken)">See also</see> how the Data Response Message is parsed for error-causing status messages e.g. <see cref="Enum.GetName">HttpStatusCode</see>.</exception>
	public Task AddAsync(CabinetAttributeAddRequest Request, CancellationToken Token = default)
	{
		// Path shape: cabinets, then the cabinet ID, the attributes stem and the add action. The
		// cabinet ID is inserted unescaped.
		string uri = ApiClient.Application
		                      .Shard.ApiHost.AbsoluteUri($"{CabinetEndpoint.Cabinets}/{Request.CabinetId}{AttributesUriStem}{AttributeEndpoint.Add}");
		// The form body holds only the comma-joined IDs.
		IDictionary<string, string>? data = GetData(Request);
		IHttpRequestMessageBuilder http = ApiClient
		                                 .AuthenticatedBuilder
		                                 .HttpPost()
		                                 .Uri(uri)
		                                 .FormContent(data);
		// The response body is parsed as object and discarded; the parsing step reports errors,
		// and the returned task completes only when the call does.
		Task ret = ApiClient.AcceptJsonAsync<object?>(ApiClient.DefaultSender, http, Token);
		return ret;
	} //AddAsync()

	/// <summary>
	/// Removes any <see cref="CabinetAttributeDefinitionJson.Id">Profile Attribute</see>
	/// that match <see cref="CabinetAttributeChangeRequest.AttributeIds">a set of IDs</see>
	/// from the cabinet identified by <see cref="CabinetEndpoint.Cabinets">CabinetId</see>.
	/// <br /><inheritdoc cref="AddAsync(CabinetAttributeAddRequest,CancellationToken)" path="/remarks[descendant::para[../para[@id='SeeAlso']]]"/>
	/// </summary>
	/// <param name="Request">Public API Client <see cref="ApiClient.Application">Application</see>
	/// and <see cref="CabinetAttributeChangeRequest.AttributeIds">Profile Attribute IDs</see>
	/// to remove from the cabinet
	/// identified by <see cref="CabinetAttributeChangeRequest.CabinetId">Cabinet ID</see>.
	/// </param>
	/// <param name="Token">A cancellation signal.</param>
	/// <returns>
	/// <list type="number">
	/// <item>
	/// A <see cref="Task">Task</see>
	/// that completes when the cabinet has been updated.</item>
	/// <item>A <see cref="Task">Task</see>
	/// that throws an ArgumentException when the:
	/// <see cref="CabinetAttributeChangeRequest.AttributeIds">Profile Attribute IDs</see> includes a key
	/// for an invalid attribute.</item>
	/// </list>
	/// </returns>
	/// <exception cref="Exception"><see cref="ApiClient.AcceptJsonAsync{TJsonModel}(IHttpRequestMessageBuilder,CancellationToken)">See also</see> how the Data Response Message is parsed for error-causing status messages e.g. <see cref="Enum.GetName">HttpStatusCode</see>.</exception>
	public Task RemoveAsync(CabinetAttributeRemoveRequest Request, CancellationToken Token = default)
	{
		// Same path as add, except that it ends in the remove action.
		string uri = ApiClient.Application
		                      .Shard.ApiHost.AbsoluteUri($"{CabinetEndpoint.Cabinets}/{Request.CabinetId}{AttributesUriStem}{AttributeEndpoint.Remove}");
		IDictionary<string, string>? data = GetData(Request);
		IHttpRequestMessageBuilder http = ApiClient
		                                 .AuthenticatedBuilder
		                                 .HttpPost()
		                                 .Uri(uri)
		                                 .FormContent(data);
		// The result is discarded; the returned task fails only through the error handling of
		// AcceptJsonAsync.
		Task ret = ApiClient.AcceptJsonAsync<object?>(ApiClient.DefaultSender, http, Token);
		return ret;
	} //RemoveAsync()

	/// <summary>
	/// Gets a set of <see cref="CabinetAttributeDefinitionJson.Id">Profile Attribute IDs</see>
	/// associated with the cabinet identified by <paramref name="CabinetId"/>.
	/// </summary>
	/// <param name="CabinetId"><inheritdoc cref="CabinetAttributeChangeRequest.CabinetId" path="/summary"/></param>
	/// <param name="Token"><inheritdoc cref="ListAsync(string,CancellationToken)" path="/param[@name='Token']"/></param>
	/// <returns><inheritdoc cref="ListAsync(string,CancellationToken)" path="/returns"/></returns>
	/// <exception cref="Exception"><inheritdoc cref="ListAsync(string,CancellationToken)" path="/exception"/></exception>
	public async Task<ImmutableHashSet<long>> IdsAsync(string CabinetId, CancellationToken Token = default)
	{
		// The keys are the upper-normalized IDs made by ListAsync, so they fit comparisons with
		// normalized IDs.
		ImmutableDictionary<long, CabinetAttributeDefinitionJson> returnThis = await ListAsync(CabinetId, Token).DefaultAwait();
		ImmutableHashSet<long>                                    ret        = returnThis.Keys.ToImmutableHashSet();
		return ret;
	} //IdsAsync()

	/// <summary>
	/// Gets a response containing
	/// the list of <see cref="CabinetAttributeDefinitionJson">Profile Attributes</see>
	/// associated with the cabinet identified by <paramref name="CabinetId"/>.
	/// </summary>
	/// <param name="CabinetId"><inheritdoc cref="AddAsync(string,IEnumerable{long},CancellationToken)" path="/param[@name='CabinetId']"/></param>
	/// <param name="Token"><inheritdoc cref="ApiClient.DefaultApiPing(CancellationToken)" path="/param[@name='Token']"/></param>
	/// <returns>
	/// <list type="number">
	/// <item>
	/// A <see cref="Task">Task</see>
	/// that produces an 
	/// <see cref="ImmutableDictionary{TKey,TValue}">immutable mapping</see> of
	/// <see cref="CabinetAttributeDefinitionJson.Id">Profile Attribute Ids</see>
	/// to <see cref="CabinetAttributeDefinitionJson">Profile Attribute</see>.
	/// </item>
	/// </list>
	/// </returns>	
	/// <exception cref="Exception"><see cref="ApiClient.AcceptJsonAsync{TJsonModel}(IHttpRequestMessageBuilder,CancellationToken)">See also</see> how the Data Response Message is parsed for error-causing status messages e.g. <see cref="Enum.GetName">HttpStatusCode</see>.</exception>
	public async Task<ImmutableDictionary<long, CabinetAttributeDefinitionJson>> ListAsync(string            CabinetId,
	                                                                                        CancellationToken Token = default)
	{
		// A listing is a GET on the cabinet's attributes path with no action suffix.
		string uri = ApiClient.Application
		                      .Shard.ApiHost
		                      .AbsoluteUri($"{CabinetEndpoint.Cabinets}/{CabinetId}{AttributesUriStem}");
		IHttpRequestMessageBuilder http = ApiClient
		                                 .AuthenticatedBuilder
		                                 .HttpGet()
		                                 .Uri(uri);
		// A null response array becomes an empty map.
		ImmutableDictionary<long, CabinetAttributeDefinitionJson> ret
			= (await ApiClient.AcceptJsonAsync<ImmutableArray<CabinetAttributeDefinitionJson>?>(ApiClient.DefaultSender, http, Token)
			                  .DefaultAwait()).EmptyIfNull()
			                                  .Select(
			                                          x => x with
			                                          {
				                                          Id = AttributeDefinitions.NormalizeIdUpper(x.Id),
				                                          Linked = x.Linked is { } linked
					                                          ? AttributeDefinitions
						                                          .NormalizeIdUpper(linked)
					                                          : null,
			                                          })
			                                  .ToImmutableDictionary(x => x.Id);
		return ret;
	} //ListAsync()
} //Class CabinetAttributeEndpoint
