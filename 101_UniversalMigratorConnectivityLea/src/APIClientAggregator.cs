/*
 * Presents several API clients as one IApiClient. The constructor keeps a snapshot of the wrapped
 * clients and takes Application, Shard and ShardEnviroment from the first one. For each service
 * and endpoint it builds an aggregator whose Handlers hold that member from every wrapped client,
 * in the same order. Every aggregator shares one Options instance and points back to this object.
 * TokenSwap and GetAccessToken are not aggregated; both go straight to the first wrapped client,
 * so the order of the input sequence decides which client answers them.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// Implements IApiClient by fanning each service and endpoint out to a matching aggregator.
    /// Identity members and token handling come from the first wrapped client, so that client acts
    /// as the primary one.
    /// </summary>
    public class ApiClientAggregator : DisplayClass, IApiClient
    {
        /// <summary>
        /// Taken from the first wrapped client only; the other clients' values are not compared or
        /// checked.
        /// </summary>
        public Application Application { get; }
        public Shard Shard { get; }
        public ShardEnviroment ShardEnviroment { get; }
        /// <summary>
        /// The service, blob and endpoint properties below hold aggregator objects, except
        /// TokenSwap. For example, with clients A, B and C, Matter.Handlers is [A.Matter, B.Matter,
        /// C.Matter].
        /// </summary>
        public IAuthenticationServiceAsync AuthenticationService { get; }
        public IQueryServiceAsync QueryService { get; }
        public IFileServiceAsync FileService { get; }
        public ISubscriptionServiceAsync SubscriptionService { get; }
        public IBlobEndpoint DocumentBlob { get; }
        public IBlobEndpoint DocumentRegisterBlob { get; }
        public IBlobEndpoint FileBlob { get; }
        public IBlobEndpoint PrecedentBlob { get; }
        /// <summary>
        /// Not an aggregator: this is the first wrapped client's own endpoint.
        /// </summary>
        public ITokenSwapEndpoint TokenSwap { get; }
        public IActivityEndpoint Activity { get; }
        public IActivityTemplateEndpoint ActivityTemplate { get; }
        public IAnticipatedDisbursementEndpoint AnticipatedDisbursement { get; }
        public ICardEndpoint Cards { get; }
        public IConflictReportEndpoint ConflictReport { get; }
        public IContentPackageEndpoint ContentPackage { get; }
        public ICostRecoveryEndpoint CostRecovery { get; }
        public ICostRecoveryTemplateEndpoint CostRecoveryTemplate { get; }
        public IDocumentPacketEndpoint DocumentPacket { get; }
        public IDocumentRegisterEndpoint DocumentRegister { get; }
        public IDocumentVersionEndpoint DocumentVersion { get; }
        public IDesignTokenEndpoint DesignTokens { get; }
        public IGlobalCostRecoveryEndpoint GlobalCostRecovery { get; }
        public IInterestBearingDepositEndpoint InterestBearingDeposit { get; }
        public IInvoiceEndpoint Invoice { get; }
        public IMatterEndpoint Matter { get; }
        public IMatterReportEndpoint MatterReport { get; }
        public IOfficeLedgerEndpoint OfficeLedger { get; }
        public IPersonEndpoint Person { get; }
        public IPrecedentEndpoint Precedent { get; }
        public IRateClassEndpoint RateClass { get; }
        public IRateClassAssignedToContactEndpoint RateClassAssignedToContact { get; }
        public IRateClassAssignedToMatterEndpoint RateClassAssignedToMatter { get; }
        public IResyncPackageEndpoint ResyncPackage { get; }
        public ITransactionEndpoint Transaction { get; }
        public ITrustLedgerEndpoint TrustLedger { get; }
        public ITrustOfficeEndpoint TrustOffice { get; }
        public IUserEndpoint User { get; }
        /// <summary>
        /// The parameters share their names with the private Wrap and Options properties. The body
        /// therefore uses "this." for the properties, while bare Wrap and Options refer to the
        /// arguments. The sequence must hold at least one client.
        /// </summary>
        public ApiClientAggregator(IEnumerable<IApiClient> Wrap, ApiClientAggregatorOptions Options)
        {
            // Copies the sequence into an immutable array, so the stored list of clients is fixed
            // even if the caller's collection changes later.
            this.Wrap = Wrap.ToArray().ToImmutableArray();
            this.Options = Options;
            // With an empty input, First() throws InvalidOperationException here, so no aggregator
            // is ever built.
            Application = this.Wrap.First().Application;
            Shard = this.Wrap.First().Shard;
            ShardEnviroment = this.Wrap.First().ShardEnviroment;
            // From here on, each Select runs over the Wrap argument, not the stored snapshot, so
            // the argument is enumerated again for every member. It must yield the same clients in
            // the same order each time. Otherwise the handler lists would not line up with one
            // another or with the first client used above. ApiClient = this passes the object
            // while it is still being built, so members assigned on later lines are still null at
            // that moment.
            AuthenticationService = new AuthenticationServiceAsyncAggregator() { Handlers = Wrap.Select(x => x.AuthenticationService).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            QueryService = new QueryServiceAsyncAggregator() { Handlers = Wrap.Select(x => x.QueryService).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            FileService = new FileServiceAggregator() { Handlers = Wrap.Select(x => x.FileService).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            SubscriptionService = new SubscriptionServiceAsyncAggregator() { Handlers = Wrap.Select(x => x.SubscriptionService).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            // The four blob members all use the same BlobEndpointAggregator type; only the member
            // selected from each wrapped client differs.
            DocumentBlob = new BlobEndpointAggregator() { Handlers = Wrap.Select(x => x.DocumentBlob).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            DocumentRegisterBlob = new BlobEndpointAggregator() { Handlers = Wrap.Select(x => x.DocumentRegisterBlob).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            FileBlob = new BlobEndpointAggregator() { Handlers = Wrap.Select(x => x.FileBlob).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            PrecedentBlob = new BlobEndpointAggregator() { Handlers = Wrap.Select(x => x.PrecedentBlob).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            // Selecting and then taking First() returns the first client's TokenSwap. An empty
            // input would already have failed at the Application assignment.
            TokenSwap = Wrap.Select(x => x.TokenSwap).First();
            Activity = new ActivityEndpointAggregator() { Handlers = Wrap.Select(x => x.Activity).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            ActivityTemplate = new ActivityTemplateEndpointAggregator() { Handlers = Wrap.Select(x => x.ActivityTemplate).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            AnticipatedDisbursement = new AnticipatedDisbursementEndpointAggregator() { Handlers = Wrap.Select(x => x.AnticipatedDisbursement).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            Cards = new CardEndpointAggregator() { Handlers = Wrap.Select(x => x.Cards).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            ConflictReport = new ConflictReportEndpointAggregator() { Handlers = Wrap.Select(x => x.ConflictReport).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            ContentPackage = new ContentPackageEndpointAggregator() { Handlers = Wrap.Select(x => x.ContentPackage).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            CostRecovery = new CostRecoveryEndpointAggregator() { Handlers = Wrap.Select(x => x.CostRecovery).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            CostRecoveryTemplate = new CostRecoveryTemplateEndpointAggregator() { Handlers = Wrap.Select(x => x.CostRecoveryTemplate).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            DocumentPacket = new DocumentPacketEndpointAggregator() { Handlers = Wrap.Select(x => x.DocumentPacket).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            DocumentRegister = new DocumentRegisterEndpointAggregator() { Handlers = Wrap.Select(x => x.DocumentRegister).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            DocumentVersion = new DocumentVersionEndpointAggregator() { Handlers = Wrap.Select(x => x.DocumentVersion).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            DesignTokens = new DesignTokenEndpointAggregator() { Handlers = Wrap.Select(x => x.DesignTokens).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            GlobalCostRecovery = new GlobalCostRecoveryEndpointAggregator() { Handlers = Wrap.Select(x => x.GlobalCostRecovery).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            InterestBearingDeposit = new InterestBearingDepositEndpointAggregator() { Handlers = Wrap.Select(x => x.InterestBearingDeposit).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            Invoice = new InvoiceEndpointAggregator() { Handlers = Wrap.Select(x => x.Invoice).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            Matter = new MatterEndpointAggregator() { Handlers = Wrap.Select(x => x.Matter).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            MatterReport = new MatterReportEndpointAggregator() { Handlers = Wrap.Select(x => x.MatterReport).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            OfficeLedger = new OfficeLedgerEndpointAggregator() { Handlers = Wrap.Select(x => x.OfficeLedger).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            Person = new PersonEndpointAggregator() { Handlers = Wrap.Select(x => x.Person).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            Precedent = new PrecedentEndpointAggregator() { Handlers = Wrap.Select(x => x.Precedent).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            // ResyncPackage is assigned before RateClass, unlike the order of the property
            // declarations. Assignment order has no effect here, because each line reads only the
            // wrapped clients.
            ResyncPackage = new ResyncPackageEndpointAggregator() { Handlers = Wrap.Select(x => x.ResyncPackage).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            RateClass = new RateClassEndpointAggregator() { Handlers = Wrap.Select(x => x.RateClass).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            RateClassAssignedToContact = new RateClassAssignedToContactEndpointAggregator() { Handlers = Wrap.Select(x => x.RateClassAssignedToContact).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            RateClassAssignedToMatter = new RateClassAssignedToMatterEndpointAggregator() { Handlers = Wrap.Select(x => x.RateClassAssignedToMatter).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            Transaction = new TransactionEndpointAggregator() { Handlers = Wrap.Select(x => x.Transaction).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            TrustLedger = new TrustLedgerEndpointAggregator() { Handlers = Wrap.Select(x => x.TrustLedger).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            TrustOffice = new TrustOfficeEndpointAggregator() { Handlers = Wrap.Select(x => x.TrustOffice).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
            // Every interface member except TokenSwap now holds an aggregator. A member added to
            // IApiClient needs its own line here, or it stays unassigned.
            User = new UserEndpointAggregator() { Handlers = Wrap.Select(x => x.User).ToArray().ToImmutableArray(), Options = Options, ApiClient = this };
        }
        /// <summary>
        /// The immutable snapshot made at the start of the constructor. In the code shown, only
        /// GetAccessToken reads it after construction.
        /// </summary>
        private ImmutableArray<IApiClient> Wrap { get; }
        /// <summary>
        /// The same instance handed to every aggregator above.
        /// </summary>
        private ApiClientAggregatorOptions Options { get; }
        /// <summary>
        /// Returns the first wrapped client's token, so the other clients' tokens are never
        /// requested through this method.
        /// </summary>
        public AccessToken GetAccessToken()
        {
            return Wrap.First().GetAccessToken();
        }
    }
    /// <summary>
    /// Settings shared by all the aggregators built in ApiClientAggregator. No members of its own
    /// are declared here.
    /// </summary>
    public record ApiClientAggregatorOptions : DisplayRecord
    {
        /// <summary>
        /// Adds nothing to the base debugger display and returns the base builder unchanged.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
    }
}
