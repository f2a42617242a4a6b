/*
 * Holds one access token and shard, and exposes an endpoint object for each Harvest resource, each
 * built with a back-reference to this client. Endpoints reach the shared Builder and Sender
 * through that reference, so their requests carry the same bearer token and retry wrapping. The
 * typed lookup searches only the fixed endpoint list.
 */
using System.Net.Http;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Harvest;

public class ApiClient : DisplayClass {
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }
	internal IHttpRequestMessageBuilder Builder { get; }
	
	public Shard Shard { get; }
	
	public CompanyEndpoint Companies { get; }
	public ExpenseActivityEndpoint ExpenseActivities { get; }
	public ExpenseCategoryEndpoint ExpenseCategories { get; }
	public InvoiceEndpoint Invoices { get; }
	public PersonEndpoint People { get; }
	public ProjectEndpoint Projects { get; }
	public ProjectParticipatingUserEndpoint ProjectParticipatingUsers { get; }
	public RoleEndpoint Roles { get; }
	public TaskEntryEndpoint TaskEntries { get; }
	public TimeActivityEndpoint TimeActivities { get; }
	public UserEndpoint Users { get; }
	
	/// <summary>
	/// Invoice-scoped endpoints are created fresh on each call and are not in Endpoints, so
	/// Endpoint&lt;TJson&gt;() never returns them.
	/// </summary>
	public InvoiceMessageEndpoint InvoiceMessages(long InvoiceId) => new() { ApiClient = this, InvoiceId = InvoiceId };
	public InvoicePaymentEndpoint InvoicePayment(long InvoiceId) => new() { ApiClient = this, InvoiceId = InvoiceId };
	
	public ImmutableList<Endpoint> Endpoints { get; }
	/// <summary>
	/// Returns the first listed endpoint that is a JsonEndpoint&lt;TJson&gt;, or null; for example,
	/// Endpoint&lt;InvoiceJson&gt;() yields Invoices.
	/// </summary>
	public JsonEndpoint<TJson>? Endpoint<TJson>() where TJson : class => Endpoints.OfType<JsonEndpoint<TJson>>().FirstOrDefault();

	public string AccessToken { get; }

	public ApiClient(Shard Shard, string AccessToken) {
		this.AccessToken = AccessToken;
		
		// The HttpClient sender is wrapped in a retry layer for HTTP status errors and then in a
		// retry layer for thrown exceptions.
		Sender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
		
		Builder = HttpRequestMessageBuilders.Default.BearerAuthorization(AccessToken);
		
		this.Shard = Shard;
		Companies = new() { ApiClient = this };
		ExpenseActivities = new() { ApiClient = this };
		ExpenseCategories = new() { ApiClient = this };
		Invoices = new() { ApiClient = this };
		People = new() { ApiClient = this };
		Projects = new() { ApiClient = this };
		ProjectParticipatingUsers = new() { ApiClient = this };
		Roles = new() { ApiClient = this };
		TaskEntries = new() { ApiClient = this };
		TimeActivities = new() { ApiClient = this };
		Users = new() { ApiClient = this };
		
		var All = ImmutableList.Create<Endpoint>([Companies, ExpenseActivities, ExpenseCategories, Invoices, People, Projects, ProjectParticipatingUsers, Roles, TaskEntries, TimeActivities, Users]);
		Endpoints = All;
	}
}
