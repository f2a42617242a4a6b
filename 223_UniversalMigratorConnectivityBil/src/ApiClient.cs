/*
 * Holds the shard, access token, sender and request builders that every endpoint reads through its
 * ApiClient reference, and owns one instance of each list endpoint. The constructor creates those
 * endpoints with this client and records them in Endpoints, where GetEndpoint finds them by JSON
 * type. Client notes and document contents need a parent, so a fresh endpoint is built on each
 * call instead. FromAccessToken is the checked way in: it returns null rather than a client when
 * the shard is missing or the token is blank.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using UriBuilder = System.UriBuilder;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class ApiClient
    : DisplayClass
{
    public Shard Shard { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    /// <summary>
    /// Always HttpRequestMessageBuilders.Default, set by the constructor; endpoint requests here
    /// start from AuthenticatedBuilder instead.
    /// </summary>
    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    /// <summary>
    /// Put into the query of every request by Endpoint.PrefixUri, so it is part of each URL.
    /// </summary>
    public string AccessToken { get; }

    /// <summary>
    /// The shard's host, which the document agent takes as the id of the document tree's root.
    /// </summary>
    public string ServerHost => Shard.HostName;

    /// <summary>
    /// Appends the access token to the base debugger display data, so it shows when the client is
    /// inspected.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(AccessToken);

    public ClientEndpoint Clients { get; }
    public ContactEndpoint Contacts { get; }
    public ContactRelationshipEndpoint ContactRelationships { get; }
    /// <summary>
    /// Not kept in Endpoints: each call returns a new endpoint bound to one parent, so GetEndpoint
    /// never finds it.
    /// </summary>
    public DocumentContentEndpoint DocumentContent(string ParentId, DocumentContentJsonType ParentType) => new()
    {
        ApiClient = this,
        ParentId = ParentId,
        ParentType = ParentType,
    };
    public DocumentFileEndpoint DocumentFiles { get; }
    public ExpenseActivityEndpoint ExpenseActivities { get; }
    public InvoiceEndpoint Invoices { get; }
    public InvoicePaymentEndpoint InvoicePayments { get; }
    public InvoicePaymentAllocationEndpoint InvoicePaymentAllocations { get; }
    public MatterEndpoint Matters { get; }
    public MatterNoteEndpoint MatterNotes { get; }
    public TaskEntryEndpoint TaskEntries { get; }
    public TimeActivityEndpoint TimeActivities { get; }
    public UserEndpoint Users { get; }
    public ClientNoteEndpoint ClientNotes(long ClientId) => new()
    {
        ApiClient = this,
        ClientId = ClientId,
    };

    protected ImmutableArray<object> Endpoints { get; }

    public ApiClient(Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder AuthenticatedBuilder, string AccessToken)
    {
        this.Shard = Shard;
        this.DefaultSender = Sender;
        this.AuthenticatedBuilder = AuthenticatedBuilder;
        this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;
        this.AccessToken = AccessToken;

        Clients = new() { ApiClient = this };
        Contacts = new() { ApiClient = this };
        ContactRelationships = new() { ApiClient = this };
        DocumentFiles = new() { ApiClient = this };
        ExpenseActivities = new() { ApiClient = this };
        Invoices = new() { ApiClient = this };
        InvoicePayments = new() { ApiClient = this };
        InvoicePaymentAllocations = new() { ApiClient = this };
        Matters = new() { ApiClient = this };
        MatterNotes = new() { ApiClient = this };
        TaskEntries = new() { ApiClient = this };
        TimeActivities = new() { ApiClient = this };
        Users = new() { ApiClient = this };

        // DocumentFiles derives only from the plain Endpoint, so GetEndpoint never matches it.
        Endpoints = [Clients, Contacts, ContactRelationships, DocumentFiles, ExpenseActivities, Invoices, InvoicePayments, InvoicePaymentAllocations, Matters, MatterNotes, TaskEntries, TimeActivities, Users];
    }

    /// <summary>
    /// Returns the first registered endpoint typed for TJson, for example Invoices for InvoiceJson,
    /// or null when none is, as for ClientNoteJson.
    /// </summary>
    public Endpoint<TJson>? GetEndpoint<TJson>() =>
        Endpoints
        .OfType<Endpoint<TJson>>()
        .FirstOrDefault();

    /// <summary>
    /// Returns null when Shard is null or AccessToken is blank, so callers must check the result
    /// before use.
    /// </summary>
    public static ApiClient? FromAccessToken(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        Shard? Shard,
        string AccessToken)
    {
        ApiClient? Result = null;

        if (Shard is not null &&
            AccessToken.IsNotBlank())
        {
            // The same default builder the constructor assigns to UnauthenticatedBuilder is passed
            // here as the authenticated one.
            var Builder = HttpRequestMessageBuilders.Default;

            Result = new ApiClient(Shard, Sender, Builder,  AccessToken);
        }

        return Result;
    }
}
