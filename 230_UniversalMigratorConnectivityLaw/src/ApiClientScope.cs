/*
 * Groups one endpoint object per API area under a single team name for a client. Each endpoint
 * holds a back reference to this scope, through which it can reach the client. The constructor
 * builds the fixed set eagerly. TryGetEndpoint lets generic code find the endpoint for a given
 * JSON type. Documents, Comments and CalendarEntries instead make a fresh endpoint on every call,
 * bound to a matter or a request.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.Lawcus;

public class ApiClientScope : DisplayClass
{
  public ApiClient Client { get; }
  public string Scope { get; }

  public DashboardEndpoint Dashboard { get; }
  public ActivityCategoryEndpoint ActivityCategory { get; }
  public CalendarEndpoint Calendar { get; }
  public ContactEndpoint Contact { get; }
  public CustomFieldDefinitionEndpoint CustomFieldDefinition { get; }
  public DocumentContentEndpoint DocumentContent { get; }
  public ExpenseActivityEndpoint ExpenseActivity { get; }
  public FeeActivityEndpoint FeeActivity { get; }
  public InvoiceEndpoint Invoice { get; }
  public LeadEndpoint Lead { get; }
  public MatterEndpoint Matter { get; }
  public PracticeAreaEndpoint PracticeArea { get; }
  public TaskEntryEndpoint TaskEntry { get; }
  public TeamEndpoint Team { get; }
  public TimeActivityEndpoint TimeActivity { get; }
  public UserEndpoint User { get; }
  public UserCategoryEndpoint UserCategory { get; }
  public UserDataEndpoint UserData { get; }
  public WorkflowEndpoint Workflow { get; }
  public CalendarEntryEndpoint GetCalendarEntries { get; }

  /// <summary>
  /// Lookup list for TryGetEndpoint; GetCalendarEntries and the per-matter endpoints are not in it,
  /// so they cannot be found this way.
  /// </summary>
  private ImmutableArray<object> Endpoints { get; }

  public Endpoint<TJson>? TryGetEndpoint<TJson>()
  {
    // Returns the first listed endpoint that is an Endpoint<TJson>, or null when none is; if two
    // matched, the earlier one in the list wins.
    return Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
  }

  /// <summary>
  /// A new endpoint is made on each call and not cached; either id may be null.
  /// </summary>
  public DocumentEndpoint Documents(long? MatterId, string? MatterUuid)
  {
    return new()
    {
      Scope = this,
      MatterId = MatterId,
      MatterUuid = MatterUuid,
    };
  }
  public CommentEndpoint Comments(long? MatterId, string? MatterUuid)
  {
    return new()
    {
      Scope = this,
      MatterId = MatterId,
      MatterUuid = MatterUuid,
    };
  }

  /// <summary>
  /// A null request is replaced by an empty one, so the endpoint always carries a request.
  /// </summary>
  public CalendarEntryEndpoint CalendarEntries(ListCalendarEntryRequestJson? Request = default)
    => new()
    {
      Scope = this,
      Request = Request ?? new ListCalendarEntryRequestJson(),
    };

  public ApiClientScope(ApiClient Client, string Scope)
  {
    this.Client = Client;
    this.Scope = Scope;

    this.Dashboard = new() { Scope = this };
    this.ActivityCategory = new() { Scope = this };
    this.Calendar = new() { Scope = this };
    this.Contact = new() { Scope = this };
    this.CustomFieldDefinition = new() { Scope = this };
    this.DocumentContent = new() { Scope = this };
    this.ExpenseActivity = new() { Scope = this };
    this.FeeActivity = new() { Scope = this };
    this.Invoice = new() { Scope = this };
    this.Lead = new() { Scope = this };
    this.Matter = new() { Scope = this };
    this.PracticeArea = new() { Scope = this };
    this.TaskEntry = new() { Scope = this };
    this.Team = new() { Scope = this };
    this.TimeActivity = new() { Scope = this };
    this.User = new() { Scope = this };
    this.UserCategory = new() { Scope = this };
    this.UserData = new() { Scope = this };
    this.Workflow = new() { Scope = this };
    // Made once with the default empty request, after this scope's fields are already set.
    this.GetCalendarEntries = CalendarEntries();

    // AsImmutableArray wraps the collection-expression array without copying it; nothing else
    // holds that array, so the contents stay fixed.
    Endpoints = ImmutableCollectionsMarshal.AsImmutableArray<object>([
      this.Dashboard,
      this.ActivityCategory,
      this.Calendar,
      this.Contact,
      this.CustomFieldDefinition,
      this.DocumentContent,
      this.ExpenseActivity,
      this.FeeActivity,
      this.Invoice,
      this.Lead,
      this.Matter,
      this.PracticeArea,
      this.TaskEntry,
      this.Team,
      this.TimeActivity,
      this.User,
      this.UserCategory,
      this.UserData,
      this.Workflow,
    ]);
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    // Debug display shows the token's user name and this team as a path.
    return base.GetDebuggerDisplayBuilder(Builder)
      .Data.AddPath(Client.AccessToken.User_Name, Scope);
  }
}
