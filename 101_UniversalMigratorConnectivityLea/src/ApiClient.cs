/*
 * Builds an authenticated API client and the set of endpoint objects that share it. It can start
 * from a user login, an auth request or an existing auth response. The static factories form a
 * chain: FromUserAsync makes an auth request, FromAuthRequestAsync sends it, and
 * FromAuthResponseAsync validates the response, parses the token, resolves the application, builds
 * the client and accepts it only after a current-user lookup succeeds. The private constructor
 * wires up the services, request builders, senders and endpoints, and starts token refreshing
 * last. Each authenticated request reads its bearer token from the refresh service at send time,
 * not from the token captured at construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Authentication;
using UniversalMigrator.Connectivity.LeapDesktop.Services;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// Each area is exposed twice: as a public property of its concrete endpoint type, and as an
    /// explicit IApiClient member typed as the interface, both returning the same instance.
    /// </summary>
    public class ApiClient : DisplayClass, IApiClient
    {
        public Application Application { get; }
        public Shard Shard { get; }
        public ShardEnviroment ShardEnviroment { get; }
        /// <summary>
        /// Token parsed once from the first auth response. Its Environment selects ShardEnviroment,
        /// and its FirmId and UserId feed GetAccessToken, even after later refreshes.
        /// </summary>
        public ApiClientToken AccessToken { get; }
        /// <summary>
        /// Initial response, passed to the refresh service as its starting value; the current token
        /// is read from TokenRefreshService.CurrentValue, not from here.
        /// </summary>
        public AuthResponseJson AuthResponse { get; }

        /// <summary>
        /// Created and started at the end of the constructor; ActionAuthorizationAsync,
        /// GetAccessToken and the debugger display all read tokens through it.
        /// </summary>
        private ApiClientTokenRefreshService TokenRefreshService { get; }

        public IAuthenticationServiceAsync AuthenticationService { get; }
        public IQueryServiceAsync QueryService { get; }
        public IFileServiceAsync FileService { get; }
        public ISubscriptionServiceAsync SubscriptionService { get; }

        public DocumentBlobEndpoint DocumentBlob { get; }
        public DocumentRegisterBlobEndpoint DocumentRegisterBlob { get; }
        public FileBlobEndpoint FileBlob { get; }
        public PrecedentBlobEndpoint PrecedentBlob { get; }
        public TokenSwapEndpoint TokenSwap { get; }

        public ActivityEndpoint Activity { get; }
        public ActivityTemplateEndpoint ActivityTemplate { get; }
        public AnticipatedDisbursementEndpoint AnticipatedDisbursement { get; }
        public CardEndpoint Card { get; }
        public ConflictReportEndpoint ConflictReport { get; }
        public ContentPackageEndpoint ContentPackage { get; }
        public CostRecoveryEndpoint CostRecovery { get; }
        public CostRecoveryTemplateEndpoint CostRecoveryTemplate { get; }
        public DocumentPacketEndpoint DocumentPacket { get; }
        public DocumentRegisterEndpoint DocumentRegister { get; }
        public DocumentVersionEndpoint DocumentVersion { get; }
        public DesignTokenEndpoint DesignTokens { get; }
        public GlobalCostRecoveryEndpoint GlobalCostRecovery { get; }
        public InterestBearingDepositEndpoint InterestBearingDeposit { get; }
        public InvoiceEndpoint Invoice { get; }
        public MatterEndpoint Matter { get; }
        public MatterReportEndpoint MatterReport { get; }
        public OfficeLedgerEndpoint OfficeLedger { get; }
        public PersonEndpoint Person { get; }
        public PrecedentEndpoint Precedent { get; }
        public RateClassEndpoint RateClass { get; }
        public RateClassAssignedToContactEndpoint RateClassAssignedToContact { get; }
        public RateClassAssignedToMatterEndpoint RateClassAssignedToMatter { get; }
        public ResyncPackageEndpoint ResyncPackage { get; }
        public TransactionEndpoint Transaction { get; }
        public TrustLedgerEndpoint TrustLedger { get; }
        public TrustOfficeEndpoint TrustOffice { get; }
        public UserEndpoint User { get; }

        /// <summary>
        /// The explicit members return the same objects as the public properties, so callers using
        /// IApiClient and callers using ApiClient share one service or endpoint per area.
        /// </summary>
        IAuthenticationServiceAsync IApiClient.AuthenticationService => AuthenticationService;
        IQueryServiceAsync IApiClient.QueryService => QueryService;
        IFileServiceAsync IApiClient.FileService => FileService;
        ISubscriptionServiceAsync IApiClient.SubscriptionService => SubscriptionService;

        IBlobEndpoint IApiClient.DocumentBlob => DocumentBlob;
        IBlobEndpoint IApiClient.DocumentRegisterBlob => DocumentRegisterBlob;
        IBlobEndpoint IApiClient.FileBlob => FileBlob;
        IBlobEndpoint IApiClient.PrecedentBlob => PrecedentBlob;
        ITokenSwapEndpoint IApiClient.TokenSwap => TokenSwap;

        IActivityEndpoint IApiClient.Activity => Activity;
        IActivityTemplateEndpoint IApiClient.ActivityTemplate => ActivityTemplate;
        IAnticipatedDisbursementEndpoint IApiClient.AnticipatedDisbursement => AnticipatedDisbursement;
        /// <summary>
        /// The interface member is named Cards while the class property is Card; both return the
        /// one CardEndpoint.
        /// </summary>
        ICardEndpoint IApiClient.Cards => Card;
        IConflictReportEndpoint IApiClient.ConflictReport => ConflictReport;
        IContentPackageEndpoint IApiClient.ContentPackage => ContentPackage;
        ICostRecoveryEndpoint IApiClient.CostRecovery => CostRecovery;
        ICostRecoveryTemplateEndpoint IApiClient.CostRecoveryTemplate => CostRecoveryTemplate;
        IDocumentPacketEndpoint IApiClient.DocumentPacket => DocumentPacket;
        IDocumentRegisterEndpoint IApiClient.DocumentRegister => DocumentRegister;
        IDocumentVersionEndpoint IApiClient.DocumentVersion => DocumentVersion;
        IDesignTokenEndpoint IApiClient.DesignTokens => DesignTokens;
        IGlobalCostRecoveryEndpoint IApiClient.GlobalCostRecovery => GlobalCostRecovery;
        IInterestBearingDepositEndpoint IApiClient.InterestBearingDeposit => InterestBearingDeposit;
        IInvoiceEndpoint IApiClient.Invoice => Invoice;
        IMatterEndpoint IApiClient.Matter => Matter;
        IMatterReportEndpoint IApiClient.MatterReport => MatterReport;
        IOfficeLedgerEndpoint IApiClient.OfficeLedger => OfficeLedger;
        IPersonEndpoint IApiClient.Person => Person;
        IPrecedentEndpoint IApiClient.Precedent => Precedent;
        IRateClassEndpoint IApiClient.RateClass => RateClass;
        IRateClassAssignedToContactEndpoint IApiClient.RateClassAssignedToContact => RateClassAssignedToContact;
        IRateClassAssignedToMatterEndpoint IApiClient.RateClassAssignedToMatter => RateClassAssignedToMatter;
        IResyncPackageEndpoint IApiClient.ResyncPackage => ResyncPackage;
        ITransactionEndpoint IApiClient.Transaction => Transaction;
        ITrustLedgerEndpoint IApiClient.TrustLedger => TrustLedger;
        ITrustOfficeEndpoint IApiClient.TrustOffice => TrustOffice;
        IUserEndpoint IApiClient.User => User;

        /// <summary>
        /// Plain default builder with no user agent or authorization, for calls that need no token.
        /// </summary>
        internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }
        /// <summary>
        /// Derived from UnauthenticatedBuilder by adding the default user agent and an
        /// authorization action that runs for each request.
        /// </summary>
        internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
        /// <summary>
        /// Wraps the shared HttpClient with retries on HTTP status errors and on exceptions.
        /// </summary>
        internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
        /// <summary>
        /// Same HttpClient but retries only on exceptions, so an error status reaches the caller
        /// from the first response.
        /// </summary>
        internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }

        /// <summary>
        /// Private, so instances come only from FromAuthResponseAsync, which calls it after the
        /// response has passed validation, the token has parsed and an application has been found.
        /// </summary>
        private ApiClient(Application Application, ApiClientToken AccessToken, AuthResponseJson AuthResponse)
        {
            this.Application = Application;
            Shard = Application.Shard;
            // The environment comes from the token, not the application, so one application's
            // shard can serve tokens from different environments.
            ShardEnviroment = Shard.GetEnvironment(AccessToken.Environment);
            this.AccessToken = AccessToken;
            this.AuthResponse = AuthResponse;

            // The services receive this before the builders, senders, endpoints and refresh
            // service are assigned; those members are still null at this point.
            AuthenticationService = ServiceFactory.CreateAuthenticationService(Application, Shard, ShardEnviroment, this);
            QueryService = ServiceFactory.CreateQueryService(Application, Shard, ShardEnviroment, this);
            FileService = ServiceFactory.CreateFileService(Application, Shard, ShardEnviroment, this);
            SubscriptionService = ServiceFactory.CreateSubscriptionService(Application, Shard, ShardEnviroment, this);

            UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

            // ActionAuthorizationAsync is passed as a delegate rather than a fixed token, so every
            // request built from this builder gets whatever token is current when it is sent.
            AuthenticatedBuilder = UnauthenticatedBuilder.UserAgent(UserAgents.Default)
                .ActionAuthorization(ActionAuthorizationAsync);

            // A single HttpClient backs both senders. The null-forgiving operator only silences
            // the nullable warning on Create's result.
            HttpClient SharedClient = HttpClientFactory.Create()!;
            // Timeouts.HttpGet_Long applies to every request sent through either sender, including
            // ones that are not GETs.
            SharedClient.Timeout = global::System.Threading.Timeouts.HttpGet_Long;

            DefaultSender = HttpRequestMessageSenders.SendUsingHttpClient(SharedClient)
                .RetryOnHttpStatusErrors().RetryOnException();

            QuickSender = HttpRequestMessageSenders.SendUsingHttpClient(SharedClient)
                .RetryOnException();

            // Every endpoint below is given ApiClient = this through an object initializer; the
            // endpoints hold no other state set here.
            DocumentBlob = new DocumentBlobEndpoint()
            {
                ApiClient = this
            };
            DocumentRegisterBlob = new DocumentRegisterBlobEndpoint()
            {
                ApiClient = this
            };
            FileBlob = new FileBlobEndpoint()
            {
                ApiClient = this
            };
            PrecedentBlob = new PrecedentBlobEndpoint()
            {
                ApiClient = this
            };
            TokenSwap = new TokenSwapEndpoint()
            {
                ApiClient = this
            };
            Activity = new ActivityEndpoint()
            {
                ApiClient = this
            };
            ActivityTemplate = new ActivityTemplateEndpoint()
            {
                ApiClient = this
            };
            AnticipatedDisbursement = new AnticipatedDisbursementEndpoint()
            {
                ApiClient = this
            };
            Card = new CardEndpoint()
            {
                ApiClient = this
            };
            ConflictReport = new ConflictReportEndpoint()
            {
                ApiClient = this
            };
            ContentPackage = new ContentPackageEndpoint()
            {
                ApiClient = this
            };
            CostRecovery = new CostRecoveryEndpoint()
            {
                ApiClient = this
            };
            CostRecoveryTemplate = new CostRecoveryTemplateEndpoint()
            {
                ApiClient = this
            };
            DocumentPacket = new DocumentPacketEndpoint()
            {
                ApiClient = this
            };
            DocumentRegister = new DocumentRegisterEndpoint()
            {
                ApiClient = this
            };
            DocumentVersion = new DocumentVersionEndpoint()
            {
                ApiClient = this
            };
            DesignTokens = new DesignTokenEndpoint()
            {
                ApiClient = this
            };
            GlobalCostRecovery = new GlobalCostRecoveryEndpoint()
            {
                ApiClient = this
            };
            InterestBearingDeposit = new InterestBearingDepositEndpoint()
            {
                ApiClient = this
            };
            Invoice = new InvoiceEndpoint()
            {
                ApiClient = this
            };
            Matter = new MatterEndpoint()
            {
                ApiClient = this
            };
            MatterReport = new MatterReportEndpoint()
            {
                ApiClient = this
            };
            OfficeLedger = new OfficeLedgerEndpoint()
            {
                ApiClient = this
            };
            Person = new PersonEndpoint()
            {
                ApiClient = this
            };
            Precedent = new PrecedentEndpoint()
            {
                ApiClient = this
            };
            RateClass = new RateClassEndpoint()
            {
                ApiClient = this
            };
            RateClassAssignedToContact = new RateClassAssignedToContactEndpoint()
            {
                ApiClient = this
            };
            RateClassAssignedToMatter = new RateClassAssignedToMatterEndpoint()
            {
                ApiClient = this
            };
            ResyncPackage = new ResyncPackageEndpoint()
            {
                ApiClient = this
            };
            Transaction = new TransactionEndpoint()
            {
                ApiClient = this
            };
            TrustLedger = new TrustLedgerEndpoint()
            {
                ApiClient = this
            };
            TrustOffice = new TrustOfficeEndpoint()
            {
                ApiClient = this
            };
            User = new UserEndpoint()
            {
                ApiClient = this
            };

            // Started last, after every endpoint exists, seeded with the initial AuthResponse.
            TokenRefreshService = new ApiClientTokenRefreshService(this, AuthResponse);
            TokenRefreshService.Start();
        }

        /// <summary>
        /// Awaits a token from the refresh service and writes its Access_Token as a bearer header
        /// on the outgoing message. The DisposableValue is disposed as soon as the header is added,
        /// so it is held only for that write.
        /// </summary>
        private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            using (DisposableValue<AuthResponseJson> Access = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait())
            {
                Input.AddAuthorizationBearer(Access.Value.Access_Token);
            }
        }

        /// <summary>
        /// Adds the refresh service's current token value to the debugger display after the base
        /// class entries.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Add(TokenRefreshService.CurrentValue);
        }

        /// <summary>
        /// Mixes two sources: the token string is the latest one from the refresh service, while
        /// FirmId, UserId and InstanceId are parsed as GUIDs from the token captured at
        /// construction. AppVersion and MetaInfoXml are fixed defaults.
        /// </summary>
        public AccessToken GetAccessToken()
        {
            return new AccessToken()
            {
                Token = TokenRefreshService.CurrentValue.Access_Token,
                AppVersion = AppVersions.Default,
                MetaInfoXml = MetaInfoXmls.Default,
                FirmId = AccessToken.FirmId.Parse().AsGuid().GetValue(),
                UserId = AccessToken.UserId.Parse().AsGuid().GetValue(),
                InstanceId = AccessToken.UserId.Parse().AsGuid().GetValue()
            };
        }

        /// <summary>
        /// An <see cref="ApiClient"/> instance that is ready to make API calls.
        /// </summary>
        /// <param name="Token">
        /// Used to cancel the operation.
        /// </param>
        public static Task<ApiClient> FromUserAsync(string User, string Pass, string DeviceId, CancellationToken Token = default(CancellationToken))
        {
            // Always uses Applications.Desktop_Default as the application. The device id is passed
            // into the auth request along with the credentials.
            return FromAuthRequestAsync(AuthRequests.FromUser(Applications.Desktop_Default, User, Pass, DeviceId), Token);
        }

        /// <summary>
        /// An <see cref="ApiClient"/> instance that is ready to make API calls.
        /// </summary>
        /// <param name="Token">
        /// Used to cancel the operation.
        /// </param>
        public static async Task<ApiClient> FromAuthRequestAsync(AuthRequest Input, CancellationToken Token = default(CancellationToken))
        {
            // The cancellation token reaches only the authentication call; the current-user check
            // inside FromAuthResponseAsync takes no token and cannot be cancelled through it.
            return await FromAuthResponseAsync(await AuthenticationEndpoint.AuthenticateAsync(Input, Token).DefaultAwait()).DefaultAwait();
        }

        /// <summary>
        /// An <see cref="ApiClient"/> instance that is ready to make API calls.
        /// </summary>
        public static async Task<ApiClient> FromAuthResponseAsync(AuthResponseJson Input)
        {
            // Stays null for every rejection, so callers get null rather than an exception. That
            // covers a null or invalid response, a token that fails to parse, no matching
            // application, an exception during the user check, or a user without a firm id.
            ApiClient ret = null;

            if ((Input != null) && AuthResponseJsons.IsValid(Input))
            {
                ApiClientToken Token = ApiClientToken.TryParse(Input.Access_Token);

                if (Token != null)
                {
                    Application Application = Applications.FromToken(Token);

                    if (Application != null)
                    {
                        // The client is built before it is verified because the check below goes
                        // through its own User endpoint, using its authenticated builder and
                        // refresh service.
                        ApiClient TempRet = new ApiClient(Application, Token, Input);

                        try
                        {
                            // This lookup is what accepts or rejects the client. For example, a
                            // response that passes IsValid but carries a token the server refuses
                            // ends here with an exception or a user lacking a firm, and the method
                            // returns null.
                            var CurrentUser = await TempRet.User.GetCurrentUserAsync().DefaultAwait();

                            // All three conditions must hold. A null user, a null FirmId, or a
                            // blank FirmId each leave ret null.
                            if ((CurrentUser != null) && (CurrentUser.FirmId != null) && CurrentUser.FirmId.IsNotBlank())
                            {
                                ret = TempRet;
                            }
                        }
                        catch (Exception x)
                        {
                            // Any exception from the user check is swallowed, so a network or
                            // server failure here looks the same to the caller as rejected
                            // credentials: a null result.
                            x.Ignore();
                        }
                    }
                }
            }

            return ret;
        }
    }
}
