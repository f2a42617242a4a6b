/*
 * Builds a client for a Dynamics-based service, with one typed endpoint per table on top of
 * ApiClientBase. Outside code gets an instance through FromAccessTokenAsync, which passes the
 * shard and token to a private singleton factory whose Create override calls the protected
 * constructor. The constructor creates each endpoint declared here with a back-reference to this
 * client. It then takes a snapshot of those endpoints, together with ones inherited from the base,
 * as an immutable array that GetAllEndpoints returns to the base class.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tornedex;

public class ApiClient : UniversalMigrator.Connectivity.DynamicsBase.ApiClientBase
{
    /// <summary>
    /// Hands all work to the shared Factory instance, so the returned task completes with whatever
    /// client that factory builds; the cancellation token is passed through unchanged.
    /// </summary>
    public static System.Threading.Tasks.Task<ApiClient> FromAccessTokenAsync(UniversalMigrator.Connectivity.DynamicsBase.Shard Shard, UniversalMigrator.Connectivity.DynamicsBase.ApiClientToken ApiToken, System.Threading.CancellationToken Token = default)
    {
        return Factory.Instance.FromAccessTokenAsync(Shard, ApiToken, Token);
    }

    public AccountEndpoint Account { get; }

    public ActivityMimeAttachmentEndpoint ActivityMimeAttachment { get; }

    public ActivityPartyEndpoint ActivityParty { get; }

    public AnnotationEndpoint Annotation { get; }

    public AppointmentEndpoint Appointment { get; }

    public AttachmentEndpoint Attachment { get; }

    public ContactEndpoint Contact { get; }

    public EmailEndpoint Email { get; }

    public PhoneCallEndpoint PhoneCall { get; }

    public RoleEndpoint Role { get; }

    public RoleMemberEndpoint RoleMember { get; }

    public TaskEntryEndpoint TaskEntry { get; }

    public TeamEndpoint Team { get; }

    public TeamMemberEndpoint TeamMember { get; }

    public AppointmentTypeEndpoint AppointmentType { get; }

    public ArInvoiceEndpoint ArInvoice { get; }

    public BankAccountEndpoint BankAccount { get; }

    public CreditEndpoint Credit { get; }

    public CreditAllocationEndpoint CreditAllocation { get; }

    public DisbursementEndpoint Disbursement { get; }

    public ExpenseActivityEndpoint ExpenseActivity { get; }

    public ExpenseActivityTemplateEndpoint ExpenseActivityTemplate { get; }

    public FeeActivityEndpoint FeeActivity { get; }

    public FeeActivityTemplateEndpoint FeeActivityTemplate { get; init; }

    public MatterRateEndpoint MatterRate { get; }

    public MatterEndpoint Matter { get; }

    public OpposingPartyEndpoint OpposingParty { get; }

    public PaymentEndpoint Payment { get; }

    public PaymentAllocationEndpoint PaymentAllocation { get; }

    public PaymentAllocationTypeEndpoint PaymentAllocationType { get; }

    public PracticeAreaEndpoint PracticeArea { get; }

    public RateClassEndpoint RateClass { get; }

    public TimeActivityEndpoint TimeActivity { get; }

    public TimeActivityTemplateEndpoint TimeActivityTemplate { get; }

    public TransactionEndpoint Transaction { get; }

    public TransferEndpoint Transfer { get; }

    public UtbmsCodeEndpoint UtbmsCode { get; }

    public WriteOffEndpoint WriteOff { get; }

    /// <summary>
    /// Built once in the constructor and returned as-is by GetAllEndpoints, so every call yields
    /// the same array without rebuilding it.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    protected override ImmutableArray<object> GetAllEndpoints() => Endpoints;

    /// <summary>
    /// Protected, so instances come from the nested Factory or a subclass; the base constructor
    /// runs first with the shard, token and sender, and only then are the endpoints created.
    /// </summary>
    protected ApiClient(UniversalMigrator.Connectivity.DynamicsBase.Shard Shard, UniversalMigrator.Connectivity.DynamicsBase.ApiClientToken ApiToken, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender) : base(Shard, ApiToken, Sender)
    {
        // Each endpoint gets ApiClient = this so its requests go through this client; the object
        // initializer finishes before the property is assigned, so no endpoint is stored without
        // its back-reference.
        Account = new AccountEndpoint() { ApiClient = this };
        ActivityMimeAttachment = new ActivityMimeAttachmentEndpoint() { ApiClient = this };
        ActivityParty = new ActivityPartyEndpoint() { ApiClient = this };
        Annotation = new AnnotationEndpoint() { ApiClient = this };
        Appointment = new AppointmentEndpoint() { ApiClient = this };
        Attachment = new AttachmentEndpoint() { ApiClient = this };
        Contact = new ContactEndpoint() { ApiClient = this };
        Email = new EmailEndpoint() { ApiClient = this };
        PhoneCall = new PhoneCallEndpoint() { ApiClient = this };
        Role = new RoleEndpoint() { ApiClient = this };
        RoleMember = new RoleMemberEndpoint() { ApiClient = this };
        TaskEntry = new TaskEntryEndpoint() { ApiClient = this };
        Team = new TeamEndpoint() { ApiClient = this };
        TeamMember = new TeamMemberEndpoint() { ApiClient = this };
        AppointmentType = new AppointmentTypeEndpoint() { ApiClient = this };
        ArInvoice = new ArInvoiceEndpoint() { ApiClient = this };
        BankAccount = new BankAccountEndpoint() { ApiClient = this };
        Credit = new CreditEndpoint() { ApiClient = this };
        CreditAllocation = new CreditAllocationEndpoint() { ApiClient = this };
        Disbursement = new DisbursementEndpoint() { ApiClient = this };
        ExpenseActivity = new ExpenseActivityEndpoint() { ApiClient = this };
        ExpenseActivityTemplate = new ExpenseActivityTemplateEndpoint() { ApiClient = this };
        FeeActivity = new FeeActivityEndpoint() { ApiClient = this };
        FeeActivityTemplate = new FeeActivityTemplateEndpoint() { ApiClient = this };
        MatterRate = new MatterRateEndpoint() { ApiClient = this };
        Matter = new MatterEndpoint() { ApiClient = this };
        OpposingParty = new OpposingPartyEndpoint() { ApiClient = this };
        Payment = new PaymentEndpoint() { ApiClient = this };
        PaymentAllocation = new PaymentAllocationEndpoint() { ApiClient = this };
        PaymentAllocationType = new PaymentAllocationTypeEndpoint() { ApiClient = this };
        PracticeArea = new PracticeAreaEndpoint() { ApiClient = this };
        RateClass = new RateClassEndpoint() { ApiClient = this };
        TimeActivity = new TimeActivityEndpoint() { ApiClient = this };
        TimeActivityTemplate = new TimeActivityTemplateEndpoint() { ApiClient = this };
        Transaction = new TransactionEndpoint() { ApiClient = this };
        Transfer = new TransferEndpoint() { ApiClient = this };
        UtbmsCode = new UtbmsCodeEndpoint() { ApiClient = this };
        WriteOff = new WriteOffEndpoint() { ApiClient = this };

        // Must stay after every endpoint assignment, because the array copies the current property
        // values and an endpoint assigned later would appear as null. CreateEndpointsArray is
        // virtual and called from this constructor, so an override runs before a subclass's own
        // constructor body has set its fields.
        Endpoints = CreateEndpointsArray();
    }

    /// <summary>
    /// Puts the endpoints declared here and those inherited from ApiClientBase, such as
    /// AttributeMetadata, EntityDefinition and SystemUser, into one flat array of object that
    /// GetAllEndpoints hands to the base class.
    /// </summary>
    protected virtual ImmutableArray<object> CreateEndpointsArray()
    {
        // The collection expression builds a temporary array, and ToImmutableArray copies it;
        // entries keep the listed order, which is the order any enumeration of GetAllEndpoints
        // sees.
        return ImmutableArray.ToImmutableArray<object>(
        [
            Account, ActivityMimeAttachment, ActivityParty, Annotation, Appointment, Attachment, Connection, Contact, Email, PhoneCall,
            Role, RoleMember, TaskEntry, Team, TeamMember, AttributeMetadata, Connection, EntityDefinition, OptionSetDefinition, Package, RelationshipDefinition,
            SystemUser, AppointmentType, ArInvoice, BankAccount, Credit, CreditAllocation, Disbursement, ExpenseActivity, ExpenseActivityTemplate, FeeActivity,
            FeeActivityTemplate, MatterRate, Matter, OpposingParty, Payment, PaymentAllocation, PaymentAllocationType, PracticeArea, RateClass, TimeActivity,
            TimeActivityTemplate, Transaction, Transfer, UtbmsCode, WriteOff
        ]);
    }

    /// <summary>
    /// Private factory derived from ApiClientFactory&lt;ApiClient&gt;, with one shared Instance
    /// that FromAccessTokenAsync calls into.
    /// </summary>
    private class Factory() : UniversalMigrator.Connectivity.DynamicsBase.ApiClientFactory<ApiClient>(), System.IInstance<ApiClient.Factory>
    {
        public static Factory Instance { get; } = new Factory();

        /// <summary>
        /// The one call site of the protected constructor shown here; it takes the shard, token and
        /// sender that the base factory passes and returns a client with all endpoints wired.
        /// </summary>
        protected override ApiClient Create(UniversalMigrator.Connectivity.DynamicsBase.Shard Shard, UniversalMigrator.Connectivity.DynamicsBase.ApiClientToken ApiToken, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender)
        {
            return new ApiClient(Shard, ApiToken, Sender);
        }
    }
}
