/*
 * Wraps an IApiClient so that its entity endpoints go through the *EndpointCache wrappers, while
 * everything else is handed straight through. The constructor copies the inner client's
 * application, shard, services, blob endpoints and token swap unchanged. It then builds one
 * wrapper per entity endpoint, giving each the inner endpoint as Base, the shared
 * ApiClientCacheOptions and this instance as its ApiClient. Because the result is itself an
 * IApiClient, callers use it just like the inner client, and it can wrap another decorator such as
 * ApiClientThrottle. GetAccessToken is the only method, and it forwards to the inner client.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Implements IApiClient by composition: it holds the inner client in Wrap and exposes the same
/// members, so it can stand in anywhere an IApiClient is expected.
/// </summary>
public class ApiClientCache
    : DisplayClass, IApiClient
{
    /// <summary>
    /// These are read once from the inner client and then stay fixed, because these getter-only
    /// properties are set only in the constructor.
    /// </summary>
    public Application                      Application                 { get; }
    public Shard                            Shard                       { get; }
    public ShardEnviroment                  ShardEnviroment             { get; }

    /// <summary>
    /// The services are the inner client's own instances, so calls on them skip this layer
    /// entirely.
    /// </summary>
    public IAuthenticationServiceAsync      AuthenticationService       { get; }
    public IQueryServiceAsync               QueryService                { get; }
    public IFileServiceAsync                FileService                 { get; }
    public ISubscriptionServiceAsync        SubscriptionService         { get; }

    /// <summary>
    /// The blob endpoints are also passed through unwrapped; only the entity endpoints from
    /// Activity onward get a cache wrapper.
    /// </summary>
    public IBlobEndpoint                    DocumentBlob                { get; }
    public IBlobEndpoint                    DocumentRegisterBlob        { get; }
    public IBlobEndpoint                    FileBlob                    { get; }
    public IBlobEndpoint                    PrecedentBlob               { get; }

    public ITokenSwapEndpoint               TokenSwap                   { get; }

    /// <summary>
    /// Every property from here down to User holds a wrapper built in the constructor, not the
    /// inner endpoint itself.
    /// </summary>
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

    /// <summary>
    /// Holds the inner client; apart from the constructor, only GetAccessToken reads it.
    /// </summary>
    private IApiClient                      Wrap                        { get; }
    /// <summary>
    /// The same reference is handed to every endpoint wrapper, so all of them share one options
    /// instance.
    /// </summary>
    private ApiClientCacheOptions           Options                     { get; }

    /// <summary>
    /// Assignment order matters to any wrapper that reads back through ApiClient. Each wrapper
    /// receives this before the constructor has finished, so sibling properties assigned on later
    /// lines are still null at that moment and should only be read after construction.
    /// </summary>
    public ApiClientCache(IApiClient Wrap, ApiClientCacheOptions Options)
    {
        this.Wrap    = Wrap;
        this.Options = Options;

        Application             = Wrap.Application;
        Shard                   = Wrap.Shard;
        ShardEnviroment         = Wrap.ShardEnviroment;

        AuthenticationService   = Wrap.AuthenticationService;
        QueryService            = Wrap.QueryService;
        FileService             = Wrap.FileService;
        SubscriptionService     = Wrap.SubscriptionService;

        DocumentBlob            = Wrap.DocumentBlob;
        DocumentRegisterBlob    = Wrap.DocumentRegisterBlob;
        FileBlob                = Wrap.FileBlob;
        PrecedentBlob           = Wrap.PrecedentBlob;

        TokenSwap               = Wrap.TokenSwap;

        // The object initializer sets Base, Options and ApiClient after the wrapper's own
        // constructor has run. Setting ApiClient to this means any sibling endpoint the wrapper
        // reaches through the client is the wrapped one, not the raw inner endpoint.
        Activity                = new ActivityEndpointCache()                   { Base = Wrap.Activity                , Options = Options, ApiClient = this };
        ActivityTemplate        = new ActivityTemplateEndpointCache()           { Base = Wrap.ActivityTemplate        , Options = Options, ApiClient = this };
        AnticipatedDisbursement = new AnticipatedDisbursementEndpointCache()    { Base = Wrap.AnticipatedDisbursement , Options = Options, ApiClient = this };
        Cards                   = new CardEndpointCache()                       { Base = Wrap.Cards                   , Options = Options, ApiClient = this };
        ConflictReport          = new ConflictReportEndpointCache()             { Base = Wrap.ConflictReport          , Options = Options, ApiClient = this };
        ContentPackage          = new ContentPackageEndpointCache()             { Base = Wrap.ContentPackage          , Options = Options, ApiClient = this };
        CostRecovery            = new CostRecoveryEndpointCache()               { Base = Wrap.CostRecovery            , Options = Options, ApiClient = this };
        CostRecoveryTemplate    = new CostRecoveryTemplateEndpointCache()       { Base = Wrap.CostRecoveryTemplate    , Options = Options, ApiClient = this };
        DocumentPacket          = new DocumentPacketEndpointCache()             { Base = Wrap.DocumentPacket          , Options = Options, ApiClient = this };
        DocumentRegister        = new DocumentRegisterEndpointCache()           { Base = Wrap.DocumentRegister        , Options = Options, ApiClient = this };
        DocumentVersion         = new DocumentVersionEndpointCache()            { Base = Wrap.DocumentVersion         , Options = Options, ApiClient = this };
        DesignTokens            = new DesignTokenEndpointCache()                { Base = Wrap.DesignTokens            , Options = Options, ApiClient = this };
        GlobalCostRecovery      = new GlobalCostRecoveryEndpointCache()         { Base = Wrap.GlobalCostRecovery      , Options = Options, ApiClient = this };
        InterestBearingDeposit  = new InterestBearingDepositEndpointCache()     { Base = Wrap.InterestBearingDeposit  , Options = Options, ApiClient = this };
        Invoice                 = new InvoiceEndpointCache()                    { Base = Wrap.Invoice                 , Options = Options, ApiClient = this };
        Matter                  = new MatterEndpointCache()                     { Base = Wrap.Matter                  , Options = Options, ApiClient = this };
        MatterReport            = new MatterReportEndpointCache()               { Base = Wrap.MatterReport            , Options = Options, ApiClient = this };
        OfficeLedger            = new OfficeLedgerEndpointCache()               { Base = Wrap.OfficeLedger            , Options = Options, ApiClient = this };
        Person                  = new PersonEndpointCache()                     { Base = Wrap.Person                  , Options = Options, ApiClient = this };
        Precedent               = new PrecedentEndpointCache()                  { Base = Wrap.Precedent               , Options = Options, ApiClient = this };
        // From RateClass onward, each wrapper also takes the inner endpoint as a constructor
        // argument, and the initializer assigns the same value to Base.
        RateClass               = new RateClassEndpointCache(Wrap.RateClass)                  { Base = Wrap.RateClass               , Options = Options, ApiClient = this };
        RateClassAssignedToContact = new RateClassAssignedToContactEndpointCache(Wrap.RateClassAssignedToContact) { Base = Wrap.RateClassAssignedToContact , Options = Options, ApiClient = this };
        RateClassAssignedToMatter  = new RateClassAssignedToMatterEndpointCache(Wrap.RateClassAssignedToMatter)  { Base = Wrap.RateClassAssignedToMatter  , Options = Options, ApiClient = this };
        ResyncPackage           = new ResyncPackageEndpointCache(Wrap.ResyncPackage)              { Base = Wrap.ResyncPackage           , Options = Options, ApiClient = this };
        Transaction             = new TransactionEndpointCache(Wrap.Transaction)                { Base = Wrap.Transaction             , Options = Options, ApiClient = this };
        TrustLedger             = new TrustLedgerEndpointCache(Wrap.TrustLedger)                { Base = Wrap.TrustLedger             , Options = Options, ApiClient = this };
        TrustOffice             = new TrustOfficeEndpointCache(Wrap.TrustOffice)                { Base = Wrap.TrustOffice             , Options = Options, ApiClient = this };
        User                    = new UserEndpointCache(Wrap.User)                       { Base = Wrap.User                    , Options = Options, ApiClient = this };
    }

    /// <summary>
    /// Not wrapped: every call fetches the token straight from the inner client.
    /// </summary>
    public AccessToken GetAccessToken() => Wrap.GetAccessToken();
}
