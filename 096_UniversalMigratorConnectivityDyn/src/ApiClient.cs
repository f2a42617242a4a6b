/*
 * Provides the concrete Dynamics client, which owns one instance of each table endpoint and hands
 * that set to the base class. Callers get an instance only through FromAccessTokenAsync, which
 * passes the shard and token to a single private factory; the factory then calls the protected
 * constructor. The constructor builds every endpoint with a back-reference to this client before
 * it collects them into the array that GetAllEndpoints returns.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public class ApiClient : ApiClientBase
{
	/// <summary>
	/// The new modifier hides the base's static method, so the call returns ApiClient rather than
	/// the base type.
	/// </summary>
	public static new Task<ApiClient> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default) => Factory.Instance.FromAccessTokenAsync(Shard, ApiToken, Token);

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

	/// <summary>
	/// Holds the fixed set of endpoints, built once in the constructor.
	/// </summary>
	protected ImmutableArray<object> Endpoints { get; }

	protected override ImmutableArray<object> GetAllEndpoints() => Endpoints;

	/// <summary>
	/// The constructor is protected, so code outside this class and its subclasses must go through
	/// the factory.
	/// </summary>
	protected ApiClient(Shard Shard, ApiClientToken ApiToken, global::System.Net.Http.IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender) : base(Shard, ApiToken, Sender)
	{
		Account = new AccountEndpoint { ApiClient = this };
		ActivityMimeAttachment = new ActivityMimeAttachmentEndpoint { ApiClient = this };
		ActivityParty = new ActivityPartyEndpoint { ApiClient = this };
		Annotation = new AnnotationEndpoint { ApiClient = this };
		Appointment = new AppointmentEndpoint { ApiClient = this };
		Attachment = new AttachmentEndpoint { ApiClient = this };
		Contact = new ContactEndpoint { ApiClient = this };
		Email = new EmailEndpoint { ApiClient = this };
		PhoneCall = new PhoneCallEndpoint { ApiClient = this };
		Role = new RoleEndpoint { ApiClient = this };
		RoleMember = new RoleMemberEndpoint { ApiClient = this };
		TaskEntry = new TaskEntryEndpoint { ApiClient = this };
		Team = new TeamEndpoint { ApiClient = this };
		TeamMember = new TeamMemberEndpoint { ApiClient = this };
		// This must run after every endpoint assignment above, because CreateEndpointsArray reads
		// those properties and would otherwise store nulls.
		Endpoints = CreateEndpointsArray();
	}

	/// <summary>
	/// The list also takes endpoints that this class inherits rather than declares, such as
	/// Connection and SystemUser; a subclass can override it to add its own.
	/// </summary>
	protected virtual ImmutableArray<object> CreateEndpointsArray() => [Account, ActivityMimeAttachment, ActivityParty, Annotation, Appointment, Attachment, Connection, Contact, Email, PhoneCall, Role, RoleMember, TaskEntry, Team, TeamMember, AttributeMetadata, EntityDefinition, OptionSetDefinition, Package, RelationshipDefinition, SystemUser,];

	/// <summary>
	/// Lets the base factory type produce ApiClient instances through the protected constructor.
	/// </summary>
	private class Factory : ApiClientFactory<ApiClient>, IInstance<Factory>
	{
		protected override ApiClient Create(Shard Shard, ApiClientToken ApiToken, global::System.Net.Http.IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender) => new(Shard, ApiToken, Sender);

		/// <summary>
		/// One shared instance serves every FromAccessTokenAsync call.
		/// </summary>
		public static Factory Instance { get; } = new();
	}
}
