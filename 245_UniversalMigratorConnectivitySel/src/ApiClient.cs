/*
 * Gives one object that holds an endpoint for every record type the migrator reads through this
 * connection, and finds the endpoint that handles a given JSON type. The constructor creates each
 * endpoint and points its ApiClient at this instance. After all of them exist, it gathers them
 * into Endpoints. GetEndpoint<TJson> then searches that array by runtime type. To add a record
 * type, a new endpoint has to be assigned to a property and also listed in Endpoints. If it is
 * left out of the list, GetEndpoint cannot return it.
 */
using System.Collections.Immutable;
using System.Linq;

using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ApiClient : ApiClientBase
{
    /// <summary>
    /// There are 52 endpoint properties. Each is get-only, so it is set once in the constructor and
    /// the same instance is reused for the lifetime of this client.
    /// </summary>
    public AccountEndpoint Account { get; }
    public ContactEndpoint Contact { get; }
    public ContentDocumentEndpoint ContentDocument { get; }
    public ContentDocumentHistoryEndpoint ContentDocumentHistory { get; }
    public ContentDocumentLinkEndpoint ContentDocumentLink { get; }
    public ContentFolderEndpoint ContentFolder { get; }
    public ContentNoteEndpoint ContentNote { get; }
    public ContentVersionEndpoint ContentVersion { get; }
    public ContentVersionCommentEndpoint ContentVersionComment { get; }
    public ContentWorkspaceEndpoint ContentWorkspace { get; }
    public EmailMessageEndpoint EmailMessage { get; }
    public EmailMessageRelationEndpoint EmailMessageRelation { get; }
    public EventEndpoint Event { get; }
    public EventAttendeeEndpoint EventAttendee { get; }
    public GroupEndpoint Group { get; }
    public IndividualEndpoint Individual { get; }
    public ProfileEndpoint Profile { get; }
    public RecordTypeEndpoint RecordType { get; }
    public TaskEndpoint Task { get; }
    public UserEndpoint User { get; }
    public ActivityTagEndpoint ActivityTag { get; }
    public ActivityTagCategoryEndpoint ActivityTagCategory { get; }
    public BillEndpoint Bill { get; }
    public CaseTypeEndpoint CaseType { get; }
    public DamageEndpoint Damage { get; }
    public ExpenseActivityEndpoint ExpenseActivity { get; }
    public ExpenseTypeEndpoint ExpenseType { get; }
    public FirmCaseTypeEndpoint FirmCaseType { get; }
    public IntakeEndpoint Intake { get; }
    public ItemTemplateEndpoint ItemTemplate { get; }
    public MarketingSourceEndpoint MarketingSource { get; }
    public MatterEndpoint Matter { get; }
    public MatterPlanEndpoint MatterPlan { get; }
    public MatterStageEndpoint MatterStage { get; }
    public MatterStageActivityEndpoint MatterStageActivity { get; }
    public MatterTeamMemberEndpoint MatterTeamMember { get; }
    public MatterTeamRoleEndpoint MatterTeamRole { get; }
    public NoteEndpoint Note { get; }
    public PracticeAreaEndpoint PracticeArea { get; }
    public PartyJunctionEndpoint PartyJunction { get; }
    public QuestionnaireEndpoint Questionnaire { get; }
    public QuestionnaireOutputEndpoint QuestionnaireOutput { get; }
    public RoleEndpoint Role { get; }
    public TaskTypeEndpoint TaskType { get; }
    public TimeActivityEndpoint TimeActivity { get; }
    public TransactionEndpoint Transaction { get; }
    public DocumentFileEndpoint DocumentFile { get; }
    public DocumentFileVersionEndpoint DocumentFileVersion { get; }
    public DocumentFolderAssignmentEndpoint DocumentFolderAssignment { get; }
    public DeprecatedBillEndpoint DeprecatedBill { get; }
    public DeprecatedExpenseActivityEndpoint DeprecatedExpenseActivity { get; }
    public DeprecatedTimeActivityEndpoint DeprecatedTimeActivity { get; }

    /// <summary>
    /// Shard, InstanceUris and AccessToken go to ApiClientBase before any endpoint is built. The
    /// endpoints' back-reference therefore points at an object whose base state is already set.
    /// </summary>
    public ApiClient(Shard Shard, ApiClientBaseUris InstanceUris, ApiClientBaseToken AccessToken)
        : base(Shard, InstanceUris, AccessToken)
    {
        // Each initializer sets ApiClient = this, so every endpoint works through this client
        // instance and not through one of its own.
        Account = new AccountEndpoint { ApiClient = this };
        Contact = new ContactEndpoint { ApiClient = this };
        ContentDocument = new ContentDocumentEndpoint { ApiClient = this };
        ContentDocumentHistory = new ContentDocumentHistoryEndpoint { ApiClient = this };
        ContentDocumentLink = new ContentDocumentLinkEndpoint { ApiClient = this };
        ContentFolder = new ContentFolderEndpoint { ApiClient = this };
        ContentNote = new ContentNoteEndpoint { ApiClient = this };
        ContentVersion = new ContentVersionEndpoint { ApiClient = this };
        ContentVersionComment = new ContentVersionCommentEndpoint { ApiClient = this };
        ContentWorkspace = new ContentWorkspaceEndpoint { ApiClient = this };
        EmailMessage = new EmailMessageEndpoint { ApiClient = this };
        EmailMessageRelation = new EmailMessageRelationEndpoint { ApiClient = this };
        Event = new EventEndpoint { ApiClient = this };
        EventAttendee = new EventAttendeeEndpoint { ApiClient = this };
        Group = new GroupEndpoint { ApiClient = this };
        Individual = new IndividualEndpoint { ApiClient = this };
        Profile = new ProfileEndpoint { ApiClient = this };
        RecordType = new RecordTypeEndpoint { ApiClient = this };
        Task = new TaskEndpoint { ApiClient = this };
        User = new UserEndpoint { ApiClient = this };
        ActivityTag = new ActivityTagEndpoint { ApiClient = this };
        ActivityTagCategory = new ActivityTagCategoryEndpoint { ApiClient = this };
        Bill = new BillEndpoint { ApiClient = this };
        CaseType = new CaseTypeEndpoint { ApiClient = this };
        Damage = new DamageEndpoint { ApiClient = this };
        ExpenseActivity = new ExpenseActivityEndpoint { ApiClient = this };
        ExpenseType = new ExpenseTypeEndpoint { ApiClient = this };
        FirmCaseType = new FirmCaseTypeEndpoint { ApiClient = this };
        Intake = new IntakeEndpoint { ApiClient = this };
        ItemTemplate = new ItemTemplateEndpoint { ApiClient = this };
        MarketingSource = new MarketingSourceEndpoint { ApiClient = this };
        Matter = new MatterEndpoint { ApiClient = this };
        MatterPlan = new MatterPlanEndpoint { ApiClient = this };
        MatterStage = new MatterStageEndpoint { ApiClient = this };
        MatterStageActivity = new MatterStageActivityEndpoint { ApiClient = this };
        MatterTeamMember = new MatterTeamMemberEndpoint { ApiClient = this };
        MatterTeamRole = new MatterTeamRoleEndpoint { ApiClient = this };
        Note = new NoteEndpoint { ApiClient = this };
        PracticeArea = new PracticeAreaEndpoint { ApiClient = this };
        PartyJunction = new PartyJunctionEndpoint { ApiClient = this };
        Questionnaire = new QuestionnaireEndpoint { ApiClient = this };
        QuestionnaireOutput = new QuestionnaireOutputEndpoint { ApiClient = this };
        Role = new RoleEndpoint { ApiClient = this };
        TaskType = new TaskTypeEndpoint { ApiClient = this };
        TimeActivity = new TimeActivityEndpoint { ApiClient = this };
        Transaction = new TransactionEndpoint { ApiClient = this };
        DocumentFile = new DocumentFileEndpoint { ApiClient = this };
        DocumentFileVersion = new DocumentFileVersionEndpoint { ApiClient = this };
        DocumentFolderAssignment = new DocumentFolderAssignmentEndpoint { ApiClient = this };
        DeprecatedBill = new DeprecatedBillEndpoint { ApiClient = this };
        DeprecatedExpenseActivity = new DeprecatedExpenseActivityEndpoint { ApiClient = this };
        DeprecatedTimeActivity = new DeprecatedTimeActivityEndpoint { ApiClient = this };

        // This runs only after all 52 properties above are assigned. If it ran earlier, the array
        // would capture null entries in place of those endpoints. The first 20 entries are the
        // ones built on specific *EndpointBase classes, and the rest use EndpointBase with a name
        // string. The order matters because GetEndpoint returns the first match.
        Endpoints = ImmutableArray.Create<object>(
            Account,
            Contact,
            ContentDocument,
            ContentDocumentHistory,
            ContentDocumentLink,
            ContentFolder,
            ContentNote,
            ContentVersion,
            ContentVersionComment,
            ContentWorkspace,
            EmailMessage,
            EmailMessageRelation,
            Event,
            EventAttendee,
            Group,
            Individual,
            Profile,
            RecordType,
            Task,
            User,

            ActivityTag,
            ActivityTagCategory,
            Bill,
            CaseType,
            Damage,
            ExpenseActivity,
            ExpenseType,
            FirmCaseType,
            Intake,
            ItemTemplate,
            MarketingSource,
            Matter,
            MatterPlan,
            MatterStage,
            MatterStageActivity,
            MatterTeamMember,
            MatterTeamRole,
            Note,
            PracticeArea,
            PartyJunction,
            Questionnaire,
            QuestionnaireOutput,
            Role,
            TaskType,
            TimeActivity,
            Transaction,
            DocumentFile,
            DocumentFileVersion,
            DocumentFolderAssignment,
            DeprecatedBill,
            DeprecatedExpenseActivity,
            DeprecatedTimeActivity
            );
    }

    /// <summary>
    /// The element type is object because the endpoints close over different generic arguments, so
    /// they share no single typed element. ImmutableArray keeps the set fixed after construction.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// The method scans the whole array on every call. OfType keeps only entries whose runtime type
    /// is EndpointBase&lt;TJson&gt; or a type derived from it, and FirstOrDefault takes the
    /// earliest. For example, GetEndpoint&lt;MatterJson&gt;() skips entries until it reaches one of
    /// a matching type. If two endpoints matched the same TJson, the one listed first in Endpoints
    /// would always be returned. If nothing matches, the default value is returned, which is null
    /// for this reference type, so callers must handle a null result.
    /// </summary>
    public override EndpointBase<TJson> GetEndpoint<TJson>()
    {
        return Endpoints
            .OfType<EndpointBase<TJson>>()
            .FirstOrDefault()
            ;
    }
}
