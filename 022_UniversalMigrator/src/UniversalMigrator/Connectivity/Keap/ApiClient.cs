/*
 * Gives access to one Keap account, given a shard and an access token. It builds one retrying HTTP
 * sender and one request builder that puts the token in a bearer header. It then creates one
 * endpoint object per resource, and each points back at this client to reach the sender, builder
 * and shard host. Endpoints keeps them in a fixed order so they can be found by JSON type. Sender
 * and Builder are set before the endpoints, which read them only when they make a request.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.Keap;

public class ApiClient : DisplayClass
{
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }
	internal IHttpRequestMessageBuilder Builder { get; }

	public Shard Shard { get; }
	public string AccessToken { get; }

	public CompanyEndpoint Companies { get; }
	public ContactEndpoint Contacts { get; }
	public NoteEndpoint Notes { get; }
	public OpportunityEndpoint Opportunities { get; }
	public StageEndpoint Stages { get; }
	public TaskEntryEndpoint TaskEntries { get; }
	public UserEndpoint Users { get; }
	public CompanyCustomFieldDefinitionEndpoint CompanyCustomFieldDefinitions { get; }
	public ContactCustomFieldDefinitionEndpoint ContactCustomFieldDefinitions { get; }
	public OpportunityCustomFieldDefinitionEndpoint OpportunityCustomFieldDefinitions { get; }
	public TaskEntryCustomFieldDefinitionEndpoint TaskEntryCustomFieldDefinitions { get; }

	public ImmutableArray<Endpoint> Endpoints { get; }
	/// <summary>
	/// Returns the first endpoint that is a JsonEndpoint&lt;TJson&gt;, or null if none is. When
	/// several endpoints share a JSON type, as the custom-field definition endpoints do, the
	/// earliest in Endpoints wins.
	/// </summary>
	public JsonEndpoint<TJson> Endpoint<TJson>()
		where TJson : class
	{
		return Endpoints.OfType<JsonEndpoint<TJson>>().FirstOrDefault();
	}

	public ApiClient(Shard Shard, string AccessToken)
	{
		this.Shard = Shard;
		this.AccessToken = AccessToken;

		// Wraps plain HttpClient sending so that HTTP status errors and thrown exceptions are
		// retried; those helpers decide which statuses count and how often to retry.
		Sender = HttpRequestMessageSenders
			.SendUsingHttpClient()
			.RetryOnHttpStatusErrors()
			.RetryOnException();

		// Every endpoint request starts from this builder, so each one carries the access token.
		Builder = HttpRequestMessageBuilders.Default.BearerAuthorization(AccessToken);

		Companies = new() { ApiClient = this };
		Contacts = new() { ApiClient = this };
		Notes = new() { ApiClient = this };
		Opportunities = new() { ApiClient = this };
		Stages = new() { ApiClient = this };
		TaskEntries = new() { ApiClient = this };
		Users = new() { ApiClient = this };
		CompanyCustomFieldDefinitions = new() { ApiClient = this };
		ContactCustomFieldDefinitions = new() { ApiClient = this };
		OpportunityCustomFieldDefinitions = new() { ApiClient = this };
		TaskEntryCustomFieldDefinitions = new() { ApiClient = this };

		// AsImmutableArray wraps the collection-expression array without copying it; nothing else
		// holds that array, so the result cannot change.
		Endpoints = ImmutableCollectionsMarshal.AsImmutableArray<Endpoint>([
			Companies,
			Contacts,
			Notes,
			Opportunities,
			Stages,
			TaskEntries,
			Users,
			CompanyCustomFieldDefinitions,
			ContactCustomFieldDefinitions,
			OpportunityCustomFieldDefinitions,
			TaskEntryCustomFieldDefinitions
		]);
	}
}
