/*
 * Wraps an IApiClient in throttle types that each receive ApiClientThrottleOptions, which carries
 * two ApiClientThrottledInvoker instances. ApiClientThrottle copies the application and shard
 * details and the token swap endpoint from the inner client. It wraps every service, blob endpoint
 * and entity endpoint, giving each wrapper the inner object as Base, the shared options and this
 * client. The base invoker only awaits the delegate it is given, so any extra behaviour around a
 * call comes from subclasses that override the generic InvokeAsync. Because ApiClientThrottle is
 * itself an IApiClient, it can sit inside or around other decorators such as ApiClientCache.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Runs an asynchronous call and returns its result; this base type adds nothing around the call,
/// and subclasses change that by overriding the virtual generic overload.
/// </summary>
public class ApiClientThrottledInvoker
    : DisplayClass
{
    /// <summary>
    /// Adapts a call with no result to the generic overload by returning null as object?, so an
    /// override of the generic method also governs these calls. Any exception from GetValue passes
    /// through the await unchanged.
    /// </summary>
    public Task InvokeAsync(Func<Task> GetValue) =>
        this.InvokeAsync<object?>(async () =>
        {
            await GetValue();
            return null;
        });

    /// <summary>
    /// This is the extension point: the base body awaits GetValue once and returns its value, with
    /// no delay, retry or limit.
    /// </summary>
    public virtual async Task<TOutput> InvokeAsync<TOutput>(Func<Task<TOutput>> GetValue)
        => await GetValue();
}

/// <summary>
/// Both invokers must be supplied when the options are created, because they are required init
/// properties.
/// </summary>
public record ApiClientThrottleOptions
    : DisplayRecord
{
    /// <summary>
    /// Both are plain references; passing the same invoker for both makes them share whatever state
    /// that invoker keeps.
    /// </summary>
    public required ApiClientThrottledInvoker DefaultInvoker    { get; init; }
    public required ApiClientThrottledInvoker AccountingInvoker { get; init; }
}

/// <summary>
/// Unlike ApiClientCache, it also wraps the four services and the four blob endpoints, leaving only
/// TokenSwap and the identity properties untouched.
/// </summary>
public class ApiClientThrottle
    : DisplayClass, IApiClient
{
    /// <summary>
    /// Copied from the inner client in the constructor and never reassigned.
    /// </summary>
    public Application                      Application                 { get; }
    public Shard                            Shard                       { get; }
    public ShardEnviroment                  ShardEnviroment             { get; }

    /// <summary>
    /// These hold throttle wrappers rather than the inner services, so callers reach the inner
    /// services only through them.
    /// </summary>
    public IAuthenticationServiceAsync      AuthenticationService       { get; }
    public IQueryServiceAsync               QueryService                { get; }
    public IFileServiceAsync                FileService                 { get; }
    public ISubscriptionServiceAsync        SubscriptionService         { get; }

    public IBlobEndpoint                    DocumentBlob                { get; }
    public IBlobEndpoint                    DocumentRegisterBlob        { get; }
    public IBlobEndpoint                    FileBlob                    { get; }
    public IBlobEndpoint                    PrecedentBlob               { get; }

    public ITokenSwapEndpoint               TokenSwap                   { get; }

    public IActivityEndpoint                Activity                    { get; }
    public IActivityTemplateEndpoint        ActivityTemplate            { get; }
    public IAnticipatedDisbursementEndpoint AnticipatedDisbursement     { get; }
    public ICardEndpoint                    Cards                       { get; }
    public IConflictReportEndpoint          ConflictReport              { get; }
    public IContentPackageEndpoint          ContentPackage              { get; }
    public ICostRecoveryEndpoint            CostRecovery                { get; }
    public ICostRecoveryTemplateEndpoint    CostRecoveryTemplate        { get; }
    public IDocumentPacketEndpoint          DocumentPacket              { get; }
    public IDocumentRegisterEndpoint        DocumentRegister            { get; }
    public IDocumentVersionEndpoint         DocumentVersion             { get; }
    public IDesignTokenEndpoint             DesignTokens                { get; }
    public IGlobalCostRecoveryEndpoint      GlobalCostRecovery          { get; }
    public IInterestBearingDepositEndpoint  InterestBearingDeposit      { get; }
    public IInvoiceEndpoint                 Invoice                     { get; }
    public IMatterEndpoint                  Matter                      { get; }
    public IMatterReportEndpoint            MatterReport                { get; }
    public IOfficeLedgerEndpoint            OfficeLedger                { get; }
    public IPersonEndpoint                  Person                      { get; }
    public IPrecedentEndpoint               Precedent                   { get; }
    public IRateClassEndpoint               RateClass                   { get; }
    public IRateClassAssignedToContactEndpoint RateClassAssignedToContact { get; }
    public IRateClassAssignedToMatterEndpoint  RateClassAssignedToMatter  { get; }
    public IResyncPackageEndpoint           ResyncPackage               { get; }
    public ITransactionEndpoint             Transaction                 { get; }
    public ITrustLedgerEndpoint             TrustLedger                 { get; }
    public ITrustOfficeEndpoint             TrustOffice                 { get; }
    public IUserEndpoint                    User                        { get; }

    private IApiClient                      Wrap                        { get; }
    /// <summary>
    /// Public here, unlike the private options on ApiClientCache, so code holding this client can
    /// reach both invokers.
    /// </summary>
    public ApiClientThrottleOptions         Options                     { get; }

    /// <summary>
    /// Each wrapper receives this before construction has finished. Properties assigned on later
    /// lines are still null at that point, so wrappers should read siblings through ApiClient only
    /// after the constructor returns.
    /// </summary>
    public ApiClientThrottle(IApiClient Wrap, ApiClientThrottleOptions Options)
    {
        this.Wrap    = Wrap;
        this.Options = Options;

        Application             = Wrap.Application;
        Shard                   = Wrap.Shard;
        ShardEnviroment         = Wrap.ShardEnviroment;

        // Some wrappers take the inner object both as a constructor argument and as Base, while
        // others get it only as Base. Either way, the initializer sets Base, Options and ApiClient
        // after the wrapper's constructor has run.
        AuthenticationService   = new AuthenticationServiceThrottle(Wrap.AuthenticationService)          { Base = Wrap.AuthenticationService , Options = Options, ApiClient = this };
        QueryService            = new QueryServiceThrottle()                   { Base = Wrap.QueryService          , Options = Options, ApiClient = this };
        FileService             = new FileServiceThrottle(Wrap.FileService)                    { Base = Wrap.FileService           , Options = Options, ApiClient = this };
        SubscriptionService     = new SubscriptionServiceThrottle()            { Base = Wrap.SubscriptionService   , Options = Options, ApiClient = this };

        // One BlobEndpointThrottle type serves all four blob endpoints, which differ only in the
        // inner endpoint each is given.
        DocumentBlob            = new BlobEndpointThrottle(Wrap.DocumentBlob)                   { Base = Wrap.DocumentBlob          , Options = Options, ApiClient = this };
        DocumentRegisterBlob    = new BlobEndpointThrottle(Wrap.DocumentRegisterBlob)                   { Base = Wrap.DocumentRegisterBlob  , Options = Options, ApiClient = this };
        FileBlob                = new BlobEndpointThrottle(Wrap.FileBlob)                   { Base = Wrap.FileBlob              , Options = Options, ApiClient = this };
        PrecedentBlob           = new BlobEndpointThrottle(Wrap.PrecedentBlob)                   { Base = Wrap.PrecedentBlob         , Options = Options, ApiClient = this };

        // Passed through as is, so token swap calls are not wrapped by this layer.
        TokenSwap               = Wrap.TokenSwap;

        Activity                = new ActivityEndpointThrottle(Wrap.Activity)               { Base = Wrap.Activity              , Options = Options, ApiClient = this };
        ActivityTemplate        = new ActivityTemplateEndpointThrottle(Wrap.ActivityTemplate)       { Base = Wrap.ActivityTemplate      , Options = Options, ApiClient = this };
        AnticipatedDisbursement = new AnticipatedDisbursementEndpointThrottle(Wrap.AnticipatedDisbursement){ Base = Wrap.AnticipatedDisbursement, Options = Options, ApiClient = this };
        Cards                   = new CardEndpointThrottle(Wrap.Cards)                   { Base = Wrap.Cards                 , Options = Options, ApiClient = this };
        ConflictReport          = new ConflictReportEndpointThrottle(Wrap.ConflictReport)         { Base = Wrap.ConflictReport        , Options = Options, ApiClient = this };
        ContentPackage          = new ContentPackageEndpointThrottle(Wrap.ContentPackage)         { Base = Wrap.ContentPackage        , Options = Options, ApiClient = this };
        CostRecovery            = new CostRecoveryEndpointThrottle(Wrap.CostRecovery)           { Base = Wrap.CostRecovery          , Options = Options, ApiClient = this };
        CostRecoveryTemplate    = new CostRecoveryTemplateEndpointThrottle(Wrap.CostRecoveryTemplate)   { Base = Wrap.CostRecoveryTemplate  , Options = Options, ApiClient = this };
        DocumentPacket          = new DocumentPacketEndpointThrottle(Wrap.DocumentPacket)         { Base = Wrap.DocumentPacket        , Options = Options, ApiClient = this };
        DocumentRegister        = new DocumentRegisterEndpointThrottle(Wrap.DocumentRegister)       { Base = Wrap.DocumentRegister      , Options = Options, ApiClient = this };
        DocumentVersion         = new DocumentVersionEndpointThrottle(Wrap.DocumentVersion)        { Base = Wrap.DocumentVersion       , Options = Options, ApiClient = this };
        DesignTokens            = new DesignTokenEndpointThrottle(Wrap.DesignTokens)            { Base = Wrap.DesignTokens          , Options = Options, ApiClient = this };
        GlobalCostRecovery      = new GlobalCostRecoveryEndpointThrottle(Wrap.GlobalCostRecovery)     { Base = Wrap.GlobalCostRecovery    , Options = Options, ApiClient = this };
        InterestBearingDeposit  = new InterestBearingDepositEndpointThrottle(Wrap.InterestBearingDeposit) { Base = Wrap.InterestBearingDeposit, Options = Options, ApiClient = this };
        Invoice                 = new InvoiceEndpointThrottle(Wrap.Invoice)                { Base = Wrap.Invoice               , Options = Options, ApiClient = this };
        // From Matter onward, the wrappers are built with no constructor argument and get the
        // inner endpoint only through Base.
        Matter                  = new MatterEndpointThrottle()                 { Base = Wrap.Matter                , Options = Options, ApiClient = this };
        MatterReport            = new MatterReportEndpointThrottle()           { Base = Wrap.MatterReport          , Options = Options, ApiClient = this };
        OfficeLedger            = new OfficeLedgerEndpointThrottle()           { Base = Wrap.OfficeLedger          , Options = Options, ApiClient = this };
        Person                  = new PersonEndpointThrottle()                 { Base = Wrap.Person                , Options = Options, ApiClient = this };
        Precedent               = new PrecedentEndpointThrottle()              { Base = Wrap.Precedent             , Options = Options, ApiClient = this };
        RateClass               = new RateClassEndpointThrottle()              { Base = Wrap.RateClass             , Options = Options, ApiClient = this };
        RateClassAssignedToContact = new RateClassAssignedToContactEndpointThrottle() { Base = Wrap.RateClassAssignedToContact, Options = Options, ApiClient = this };
        RateClassAssignedToMatter  = new RateClassAssignedToMatterEndpointThrottle()  { Base = Wrap.RateClassAssignedToMatter , Options = Options, ApiClient = this };
        ResyncPackage           = new ResyncPackageEndpointThrottle()          { Base = Wrap.ResyncPackage         , Options = Options, ApiClient = this };
        Transaction             = new TransactionEndpointThrottle()            { Base = Wrap.Transaction           , Options = Options, ApiClient = this };
        TrustLedger             = new TrustLedgerEndpointThrottle()            { Base = Wrap.TrustLedger           , Options = Options, ApiClient = this };
        TrustOffice             = new TrustOfficeEndpointThrottle()            { Base = Wrap.TrustOffice           , Options = Options, ApiClient = this };
        User                    = new UserEndpointThrottle()                   { Base = Wrap.User                  , Options = Options, ApiClient = this };
    }

    /// <summary>
    /// Forwards straight to the inner client; this call goes through no throttle wrapper or
    /// invoker.
    /// </summary>
    public AccessToken GetAccessToken() => Wrap.GetAccessToken();
}
