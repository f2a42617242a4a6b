/*
 * Bundles one authenticated session (request sender, shard and user name) with an endpoint object
 * for each resource area. Every endpoint is built from this client, so all of them share the same
 * Sender and Builder. The constructor is internal; Authenticator creates instances after a
 * successful login.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class ApiClient : DisplayClass
{
  /// <summary>
  /// Carries every request; Authenticator supplies an HttpClient-based sender wrapped with retries
  /// on HTTP status errors and exceptions.
  /// </summary>
  internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }
  internal IHttpRequestMessageBuilder Builder { get; } = HttpRequestMessageBuilders.Default;

  public Shard Shard { get; }
  public string User { get; }

  public AccountCsvEndpoint AccountCsvs { get; }
  public ActivityEndpoint Activities { get; }
  public AccountEndpoint Accounts { get; }
  public AttachmentEndpoint Attachments { get; }
  public ConversationEndpoint Conversations { get; }
  public CompanyCustomFieldDefinitionEndpoint CompanyCustomFieldDefinitions { get; }
  public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinitions { get; }
  public PersonCustomFieldDefinitionEndpoint PersonCustomFieldDefinitions { get; }
  public FeedEndpoint Feed { get; }
  public ExpenseActivityEndpoint ExpenseActivities { get; }
  public FeeActivityEndpoint FeeActivities { get; }
  public InvoiceEndpoint Invoices { get; }
  public MatterEndpoint Matters { get; }
  public PaymentEndpoint Payments { get; }
  public PersonEndpoint People { get; }
  public TimeActivityEndpoint TimeActivities { get; }
  public UserEndpoint Users { get; }

  public ApplicationEndpoint Applications { get; }
  public RequestVerificationEndpoint RequestVerification { get; }

  /// <summary>
  /// Returns a new endpoint on each call, scoped to the given matter id, and not cached like the
  /// fixed endpoints above.
  /// </summary>
  public MatterParticipantEndpoint MatterParticipatingContacts(string MatterId)
    => new(this, MatterId);

  internal ApiClient(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, Shard Shard, string User)
  {
    this.Sender = Sender;
    this.Shard = Shard;
    this.User = User;
    // Runs after Sender, Shard and User are set, so each endpoint receives a client whose fields
    // are already filled in.
    AccountCsvs = new(this);
    Activities = new(this);
    Accounts = new(this);
    Attachments = new(this);
    Conversations = new(this);
    CompanyCustomFieldDefinitions = new(this);
    MatterCustomFieldDefinitions = new(this);
    PersonCustomFieldDefinitions = new(this);
    Feed = new(this);
    ExpenseActivities = new(this);
    FeeActivities = new(this);
    Invoices = new(this);
    Matters = new(this);
    Payments = new(this);
    People = new(this);
    TimeActivities = new(this);
    Users = new(this);

    Applications = new(this);
    RequestVerification = new(this);
  }
}
