/*
 * Gathers the endpoints behind one client. The constructor forwards shard, URIs and token to
 * ApiClientBase, creates thirty-three endpoints, points each back at this client, and only then
 * lists them in an immutable array. Callers reach an endpoint either through its named property or
 * through GetEndpoint, which searches that array by JSON record type. The properties and the array
 * hold the same instances.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Advologix;

[SuppressMessage("Style", "IDE1006:Naming Styles")]
public class ApiClient : ApiClientBase
{

    /// <summary>
    /// Get-only and set once in the constructor; these nineteen endpoints get their behaviour from
    /// the matching SalesForceBase endpoint base classes, while the fourteen further down derive
    /// from EndpointBase directly and name their table in their own constructor.
    /// </summary>
    public AccountEndpoint Account { get; }
    public ContactEndpoint Contact { get; }
    public ContentDocumentEndpoint ContentDocument { get; }
    public ContentDocumentHistoryEndpoint ContentDocumentHistory { get; }
    public ContentDocumentLinkEndpoint ContentDocumentLink { get; }
    public ContentFolderEndpoint ContentFolder { get; }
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

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public ActivityTagEndpoint ActivityTag { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public ActivityTagCategoryEndpoint ActivityTagCategory { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public CourtEndpoint Court { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public ExpenseActivityEndpoint ExpenseActivity { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public FolderRecordMappingEndpoint FolderRecordMapping { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public IntakeFormEndpoint IntakeForm { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public IntakeFormElementEndpoint IntakeFormElement { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public MatterEndpoint Matters { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public NoteEndpoint Notes { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public ParticipantEndpoint Participant { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public RateEndpoint Rate { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public RateGroupEndpoint RateGroup { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public TimeActivityEndpoint TimeActivity { get; }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    public TimeKeeperEndpoint TimeKeeper { get; }

    /// <summary>
    /// The arguments go to ApiClientBase unchanged, and the base constructor runs before any
    /// endpoint exists, so every endpoint property is still null while it runs.
    /// </summary>
    public ApiClient(Shard Shard, ApiClientBaseUris InstanceUris, ApiClientBaseToken AccessToken)
        : base(Shard, InstanceUris, AccessToken)
    {
        // The object initializer sets ApiClient only after each endpoint's constructor has
        // finished, so an endpoint constructor cannot use its ApiClient.
        this.Account = new AccountEndpoint { ApiClient = this };
        this.Contact = new ContactEndpoint { ApiClient = this };
        this.ContentDocument = new ContentDocumentEndpoint { ApiClient = this };
        this.ContentDocumentHistory = new ContentDocumentHistoryEndpoint { ApiClient = this };
        this.ContentDocumentLink = new ContentDocumentLinkEndpoint { ApiClient = this };
        this.ContentFolder = new ContentFolderEndpoint { ApiClient = this };
        this.ContentVersion = new ContentVersionEndpoint { ApiClient = this };
        this.ContentVersionComment = new ContentVersionCommentEndpoint { ApiClient = this };
        this.ContentWorkspace = new ContentWorkspaceEndpoint { ApiClient = this };
        this.EmailMessage = new EmailMessageEndpoint { ApiClient = this };
        this.EmailMessageRelation = new EmailMessageRelationEndpoint { ApiClient = this };
        this.Event = new EventEndpoint { ApiClient = this };
        this.EventAttendee = new EventAttendeeEndpoint { ApiClient = this };
        this.Group = new GroupEndpoint { ApiClient = this };
        this.Individual = new IndividualEndpoint { ApiClient = this };
        this.Profile = new ProfileEndpoint { ApiClient = this };
        this.RecordType = new RecordTypeEndpoint { ApiClient = this };
        this.Task = new TaskEndpoint { ApiClient = this };
        this.User = new UserEndpoint { ApiClient = this };
        this.ActivityTag = new ActivityTagEndpoint { ApiClient = this };
        this.ActivityTagCategory = new ActivityTagCategoryEndpoint { ApiClient = this };
        this.Court = new CourtEndpoint { ApiClient = this };
        this.ExpenseActivity = new ExpenseActivityEndpoint { ApiClient = this };
        this.FolderRecordMapping = new FolderRecordMappingEndpoint { ApiClient = this };
        this.IntakeForm = new IntakeFormEndpoint { ApiClient = this };
        this.IntakeFormElement = new IntakeFormElementEndpoint { ApiClient = this };
        // MatterEndpoint and NoteEndpoint are exposed under the plural names Matters and Notes,
        // unlike the other properties.
        this.Matters = new MatterEndpoint { ApiClient = this };
        this.Notes = new NoteEndpoint { ApiClient = this };
        this.Participant = new ParticipantEndpoint { ApiClient = this };
        this.Rate = new RateEndpoint { ApiClient = this };
        this.RateGroup = new RateGroupEndpoint { ApiClient = this };
        this.TimeActivity = new TimeActivityEndpoint { ApiClient = this };
        this.TimeKeeper = new TimeKeeperEndpoint { ApiClient = this };
        // Must stay after every property assignment: each property is read as it is at this
        // moment, so an endpoint created below this line would never be found by GetEndpoint. The
        // collection expression builds a fresh object array and AsImmutableArray wraps it without
        // copying; no other reference to that array is kept, and it must not be changed
        // afterwards. Element order matters because GetEndpoint returns the first match.
        this.Endpoints = global::System.Runtime.InteropServices.ImmutableCollectionsMarshal.AsImmutableArray<object>(
            [
                this.Account,
                this.Contact,
                this.ContentDocument,
                this.ContentDocumentHistory,
                this.ContentDocumentLink,
                this.ContentFolder,
                this.ContentVersion,
                this.ContentVersionComment,
                this.ContentWorkspace,
                this.EmailMessage,
                this.EmailMessageRelation,
                this.Event,
                this.EventAttendee,
                this.Group,
                this.Individual,
                this.Profile,
                this.RecordType,
                this.Task,
                this.User,
                this.ActivityTag,
                this.ActivityTagCategory,
                this.Court,
                this.ExpenseActivity,
                this.FolderRecordMapping,
                this.IntakeForm,
                this.IntakeFormElement,
                this.Matters,
                this.Notes,
                this.Participant,
                this.Rate,
                this.RateGroup,
                this.TimeActivity,
                this.TimeKeeper,
            ]
        );
    }

    /// <summary>
    /// Typed as object so endpoints with different JSON type arguments can share one array; it
    /// holds the thirty-three property instances in constructor order.
    /// </summary>
    protected global::System.Collections.Immutable.ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Scans Endpoints from the start on every call and returns the first entry whose runtime type
    /// is an EndpointBase&lt;TJson&gt;, or null when none is. Example: if MatterEndpoint is an
    /// EndpointBase&lt;MatterJson&gt;, GetEndpoint&lt;MatterJson&gt;() passes the 26 entries before
    /// Matters and returns Matters.
    /// </summary>
    public override EndpointBase<TJson> GetEndpoint<TJson>()
    {
        return this.Endpoints
            .OfType<EndpointBase<TJson>>()
            .FirstOrDefault();
    }
}
