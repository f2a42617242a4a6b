/*
 * Connects the Intuit SDK and plain HTTP calls to one QuickBooks realm. Both paths get their
 * access token from TokenRefreshService. HTTP requests go through DefaultSender, whose builder
 * adds a bearer header to each request. SDK queries go through InvokeServiceContextAsync, which
 * builds a ServiceContext from the current token and waits for two limiters in turn before
 * running. The typed insert, update, select and filter helpers look up the endpoint registered for
 * the JSON type and pass the call straight to it. Instances come from FromTokenAsync, which checks
 * the inputs and returns null instead of throwing.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Threading.RateLimiting;
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;
using Intuit.Ipp.OAuth2PlatformClient;
using Intuit.Ipp.QueryFilter;
using Intuit.Ipp.Security;
using UniversalMigrator.Connectivity.Quickbooks.Common;

namespace UniversalMigrator.Connectivity.Quickbooks;

public partial class ApiClient : DisplayClass
{
    public Shard Shard { get; }
    public Application Application { get; }
    /// <summary>
    /// Reads the refresh service's current value, so after a refresh this is the new token, not the
    /// one passed to the constructor.
    /// </summary>
    public ApiClientToken? ApiClientToken => TokenRefreshService.CurrentValue;
    public string RealmId { get; }
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    public IHttpRequestMessageBuilder DefaultBuilder { get; }

    /// <summary>
    /// Protected so that callers go through FromTokenAsync, which resolves the shard and rejects a
    /// blank realm or a null token first.
    /// </summary>
    protected ApiClient(Shard Shard, Application Application, string RealmId, ApiClientToken ApiClientToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
                        bool AutoRefreshToken)
    {
        this.Shard = Shard;
        this.Application = Application;
        this.RealmId = RealmId;
        this.DefaultSender = DefaultSender;

        // ActionAuthorizationAsync reads TokenRefreshService only when it runs. That property is
        // assigned at the end of this constructor, so no request may be built from DefaultBuilder
        // before construction finishes.
        DefaultBuilder = HttpRequestMessageBuilders.Default.AcceptJson().ActionAuthorization(ActionAuthorizationAsync);

        // Endpoints
        Account = new AccountEndpoint { ApiClient = this };
        Attachment = new AttachmentEndpoint { ApiClient = this };
        Customer = new CustomerEndpoint { ApiClient = this };
        CustomerType = new CustomerTypeEndpoint { ApiClient = this };
        Department = new DepartmentEndpoint { ApiClient = this };
        Employee = new EmployeeEndpoint { ApiClient = this };
        Invoice = new InvoiceEndpoint { ApiClient = this };
        Item = new ItemEndpoint { ApiClient = this };
        Payment = new PaymentEndpoint { ApiClient = this };
        PaymentMethod = new PaymentMethodEndpoint { ApiClient = this };
        Purchase = new PurchaseEndpoint { ApiClient = this };
        TaxAgency = new TaxAgencyEndpoint { ApiClient = this };
        Term = new TermEndpoint { ApiClient = this };
        TimeActivity = new TimeActivityEndpoint { ApiClient = this };
        Vendor = new VendorEndpoint { ApiClient = this };
        Query = new QueryEndpoint { ApiClient = this };
        // GetEndpoint searches this array in order and takes the first endpoint that is an
        // Endpoint<TJson>. An endpoint property left out of the array cannot be found by the
        // generic helpers. AsImmutableArray wraps the new array without copying it.
        Endpoints = ImmutableCollectionsMarshal.AsImmutableArray(new object[]
                    {
                        Account,
                        Attachment,
                        Customer,
                        CustomerType,
                        Department,
                        Employee,
                        Invoice,
                        Item,
                        Payment,
                        PaymentMethod,
                        Purchase,
                        TaxAgency,
                        Term,
                        TimeActivity,
                        Vendor,
                        Query,
                    });

        // Every minute 450 requests are allowed... but they cannot be 8 simultaneous tho...
        Limiter1 = new(new()
                       {
                           PermitLimit = 8,
                           QueueLimit = int.MaxValue,
                           QueueProcessingOrder = System.Threading.RateLimiting.QueueProcessingOrder.OldestFirst
                       });
        (int Permits, TimeSpan Window) = System.Threading.RateLimiting.RateLimits.Minimize(450, TimeSpans.OneMinute);
        // The permit count and window come from RateLimits.Minimize applied to 450 per one minute.
        // AutoReplenishment refills the window on its own timer. An unbounded oldest-first queue
        // makes callers wait in arrival order instead of being rejected.
        Limiter2 = new(new()
                       {
                           AutoReplenishment = true,
                           Window = Window,
                           PermitLimit = Permits,
                           QueueLimit = int.MaxValue,
                           QueueProcessingOrder = System.Threading.RateLimiting.QueueProcessingOrder.OldestFirst
                       });

        // Created last, after everything it may call on this client exists. FromTokenAsync always
        // passes true, so clients built there refresh automatically.
        TokenRefreshService = new(this, ApiClientToken);
        TokenRefreshService.StartIf(AutoRefreshToken);
    }

    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        // The token handle is disposed as soon as the header is set, so it is held only for that
        // step and not for the whole send.
        using (DisposableValue<ApiClientToken> R = await TokenRefreshService.GetTokenAsync(Token))
            Input.AddAuthorizationBearer(R.Value.AccessToken);
    }

    /// <summary>
    /// SELECT * FROM [T] OFFSET [Skip] MAXRESULTS [Take]
    /// </summary>
    public async Task<ImmutableArray<T>> GetPageAsync<T>(long Skip, long Take, CancellationToken Token = default) where T : IntuitEntity
    {
        // Skip becomes a one-based start position and Take goes straight into the query, so the type name must be a queryable entity
        // name; for example page 2 of size 100 gives startposition 201 maxresults 100.
        string Query = $"select * from {typeof(T).Name} startposition {Skip + 1} maxresults {Take}";

        return await GetQueryResultsAsync<T>(Query, Token);
    }

    public async Task<ImmutableArray<T>> GetQueryResultsAsync<T>(string Query, CancellationToken Token = default)
    {
        return await InvokeAsync(async (ServiceContext, x) =>
        {
            QueryService<T> X = new (ServiceContext);
            // ExecuteIdsQuery is a synchronous SDK call. It runs inside the lambda while both
            // limiter permits are held.
            IEnumerable<T> Response = X.ExecuteIdsQuery(Query, QueryOperationType.query);

            return Response.ToImmutableArray();
        }, Token);
    }

    /// <summary>
    /// Converts the walker's page number into a row offset. For example, Page 3 with PageSize 50
    /// gives Skip 150, which GetPageAsync turns into startposition 151 maxresults 50. The method
    /// builds the walker and returns it without sending anything.
    /// </summary>
    public ConcurrentPageWalker<T> GetQueryAsync<T>() where T : IntuitEntity
    {
        ConcurrentPageWalker<T> Result = new ()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                ImmutableArray<T> Values = await GetPageAsync<T>(x.Page * x.PageSize, x.PageSize, x.Token);

                return new GetPageResponse<T>
                {
                    Values = Values
                };
            }
        };

        return Result;
    }

    public Endpoint<TJson> GetEndpoint<TJson>()
    {
        // Throws NotImplementedException when no registered endpoint handles TJson, before any
        // request is sent.
        return Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault() ??
               throw new NotImplementedException($"'Endpoint<T>' have not been implemented for [{typeof(TJson).Name}]");
    }

    public static async Task<ApiClient?> FromTokenAsync(Application Application, string RealmId, ApiClientToken ApiClientToken, CancellationToken Token = default)
    {
        // Passes a null Shard, so the other overload takes the shard from Application.Shard.
        return await FromTokenAsync(Application: Application, Shard: null, RealmId: RealmId, ApiClientToken: ApiClientToken, Token: Token);
    }

    /// <summary>
    /// This method is intended to be called just once after the client receives its first token from Intuit.
    /// </summary>
    public static async Task<ApiClient?> FromTokenAsync(Shard? Shard, Application? Application, string? RealmId, ApiClientToken? ApiClientToken,
                                                        CancellationToken Token = default)
    {
        ApiClient? Result = null;

        // Uses the temporary-error status codes without BadRequest, so a 400 is handed back at
        // once instead of being retried.
        System.Net.HttpStatusCode[] RetryStatusCodes = HttpStatusCodes.TemporaryErrors.Except([System.Net.HttpStatusCode.BadRequest]).ToArray();

        // An explicit Shard wins over Application.Shard. A missing shard, a blank RealmId or a
        // null token yields null. Application itself may be null, and then token refreshes keep
        // the old token.
        if ((Shard ?? Application?.Shard) is { } S && RealmId.IsNotBlank() && ApiClientToken is not null)
        {
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Builder =
                HttpRequestMessageSenders.SendUsingHttpClient()
                                         .RetryOnHttpStatusCodes(RetryStatusCodes)
                                         .RetryOnException();

            Result = new(S, Application, RealmId, ApiClientToken, Builder, true);
        }

        return Result;
    }

    /// <summary>
    /// Each helper from here down resolves the endpoint with GetEndpoint and forwards the arguments
    /// unchanged, so an unregistered TJson fails with NotImplementedException.
    /// </summary>
    public Task<TJson?> InsertAsync<TJson>(object? Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().InsertAsync(Data, Token);
    }

    public Task<TJson?> InsertAsync<TJson>(IRequest<TJson>? Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().InsertAsync(Data, Token);
    }

    public Task<ItemResponseJson?> InsertResponseAsync<TJson>(object? Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().InsertResponseAsync(Data, Token);
    }

    public Task<ItemResponseJson?> InsertResponseAsync<TJson>(IRequest<TJson>? Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().InsertResponseAsync(Data, Token);
    }

    public Task<TJson?> UpdateAsync<TJson>(string Id, object Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpdateAsync(Id, Data, Token);
    }

    public Task<TJson?> UpdateAsync<TJson>(string Id, IRequest<TJson> Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpdateAsync(Id, Data, Token);
    }

    public Task<ItemResponseJson?> UpdateResponseAsync<TJson>(string Id, object Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpdateResponseAsync(Id, Data, Token);
    }

    public Task<ItemResponseJson?> UpdateResponseAsync<TJson>(string Id, IRequest<TJson> Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpdateResponseAsync(Id, Data, Token);
    }

    public Task<TJson?> UpsertAsync<TJson>(string Id, object Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpsertAsync(Id, Data, Token);
    }

    public Task<TJson?> UpsertAsync<TJson>(string Id, IRequest<TJson> Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpsertAsync(Id, Data, Token);
    }

    public Task<ItemResponseJson?> UpsertResponseAsync<TJson>(string Id, object Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpsertResponseAsync(Id, Data, Token);
    }

    public Task<ItemResponseJson?> UpsertResponseAsync<TJson>(string Id, IRequest<TJson> Data, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().UpsertResponseAsync(Id, Data, Token);
    }

    public Task<TJson?> SelectAsync<TJson>(string Id, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().SelectAsync(Id, Token);
    }

    public Task<ItemResponseJson?> SelectResponseAsync<TJson>(string Id, CancellationToken Token = default)
    {
        return GetEndpoint<TJson>().SelectResponseAsync(Id, Token);
    }

    /// <summary>
    /// Returns a walker that the endpoint builds from the optional Where text; pages are fetched
    /// only when the walker is used.
    /// </summary>
    public ConcurrentPageWalker<TJson> FilterAsync<TJson>(string? Where = null)
    {
        return GetEndpoint<TJson>().FilterAsync(Where);
    }

    protected delegate Task<T> ServiceContextInvoker<T>(ServiceContext Context, CancellationToken Token);

    /// <summary>
    /// Takes the token first and holds it across the limiter waits and the SDK call. It then waits
    /// for a concurrency slot before taking a rate-window permit, so at most 8 callers can be
    /// queued on the window limiter at once. Both permits are released when the using scope ends,
    /// including when Func throws.
    /// </summary>
    protected async Task<T> InvokeServiceContextAsync<T>(ServiceContextInvoker<T> Func, CancellationToken Token = default)
    {
        using (DisposableValue<ApiClientToken> Lock = await TokenRefreshService.GetTokenAsync(Token))
        {
            ApiClientToken R = Lock.Value;

            ServiceContext? ServiceContext = R.ToServiceContext(RealmId, Shard.ApiHost.AbsoluteUri());

            // A null context ends the call before any limiter permit is taken.
            if (ServiceContext is null)
                throw new InvalidOperationException();

            // Sets a new 32-hex-digit request id for each call, so two calls never share one.
            ServiceContext.RequestId = Guid.NewGuid().ToString("N");

            using (await Limiter1.AcquireAsync(cancellationToken: Token))
            using (await Limiter2.AcquireAsync(cancellationToken: Token))
                return await Func(ServiceContext, Token);
        }
    }

    private async Task<T> InvokeAsync<T>(ServiceContextInvoker<T> Func, CancellationToken Token = default)
    {
        // The lambda calls InvokeServiceContextAsync with the cancellation token it is given. Each
        // run therefore fetches the token again, builds a new ServiceContext and takes fresh
        // limiter permits.
        T Result = await new Func<CancellationToken, Task<T>>(async x => await InvokeServiceContextAsync(Func, x))
                         .WithActionAsync()
                         .InvokeAsync(Token);

        return Result;
    }

    private ApiClientTokenRefreshService TokenRefreshService { get; }
    /// <summary>
    /// Caps simultaneous SDK calls made through this client at 8.
    /// </summary>
    private ConcurrencyLimiter Limiter1 { get; }
    /// <summary>
    /// Caps how many SDK calls start within each fixed window.
    /// </summary>
    private FixedWindowRateLimiter Limiter2 { get; }
}
