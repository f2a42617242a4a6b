/*
 * Builds a client for one shard. The client owns an HTTP sender, a request builder and one
 * endpoint object per resource type, and each endpoint points back at the client. The builder is
 * handed ActionAuthorizationAsync, which writes the token values, partner id and referrer into a
 * request's headers. Endpoints lists the resource objects so that TryGetEndpoint can find one by
 * its JSON type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;

using System.Net.Http;

using System.Runtime.CompilerServices;

using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Galnonix;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class ApiClient : DisplayClass {
	public ApiClient(Shard Shard, ApiClientToken AccessToken, ApiClientApplication Application) {
		this.Shard = Shard;
		this.AccessToken = AccessToken;
		this.Application = Application;

		// Client and Builder are created once per ApiClient, and every endpoint below holds a
		// reference back to this instance.
		Client = HttpRequestMessageSenders.SendUsingHttpClient();
		Builder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);

		ActivityCode = new ActivityCodeEndpoint { ApiClient = this };
		BankAccount = new BankAccountEndpoint { ApiClient = this };
		BillingGroup = new BillingGroupEndpoint { ApiClient = this };
		CaseFile = new CaseFileEndpoint { ApiClient = this };
		CaseFileGroup = new CaseFileGroupEndpoint { ApiClient = this };
		Contact = new ContactEndpoint { ApiClient = this };
		ExpenseEntry = new ExpenseEntryEndpoint { ApiClient = this };
		Group = new GroupEndpoint { ApiClient = this };
		InterestGroup = new InterestGroupEndpoint { ApiClient = this };
		TaskCode = new TaskCodeEndpoint { ApiClient = this };
		TaxGroup = new TaxGroupEndpoint { ApiClient = this };
		PostingReference = new PostingReferenceEndpoint { ApiClient = this };
		PracticeArea = new PracticeAreaEndpoint { ApiClient = this };
		Preference = new PreferenceEndpoint { ApiClient = this };
		RateClass = new RateClassEndpoint { ApiClient = this };
		Role = new RoleEndpoint { ApiClient = this };
		Tag = new TagEndpoint { ApiClient = this };
		TimeEntry = new TimeEntryEndpoint { ApiClient = this };
		User = new UserEndpoint { ApiClient = this };

		// Endpoints holds the same instances as the properties, in this order. TryGetEndpoint
		// searches it front to back, so this order decides which endpoint is returned when several
		// match a JSON type.
		Endpoints = [ActivityCode,
					 BankAccount,
					 BillingGroup,
					 CaseFile,
					 CaseFileGroup,
					 Contact,
					 ExpenseEntry,
					 Group,
					 InterestGroup,
					 TaskCode,
					 TaxGroup,
					 PostingReference,
					 PracticeArea,
					 Preference,
					 RateClass,
					 Role,
					 Tag,
					 TimeEntry,
					 User];
	}

	public Shard Shard { get; }
	public ApiClientToken AccessToken { get; }
	public ApiClientApplication? Application { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Client { get; }
	internal IHttpRequestMessageBuilder Builder { get; }

	public ActivityCodeEndpoint ActivityCode { get; }
	public BankAccountEndpoint BankAccount { get; }
	public BillingGroupEndpoint BillingGroup { get; }
	public CaseFileEndpoint CaseFile { get; }
	public CaseFileGroupEndpoint CaseFileGroup { get; }
	public ContactEndpoint Contact { get; }
	public ExpenseEntryEndpoint ExpenseEntry { get; }
	public GroupEndpoint Group { get; }
	public InterestGroupEndpoint InterestGroup { get; }
	public TaskCodeEndpoint TaskCode { get; }
	public TaxGroupEndpoint TaxGroup { get; }
	public PostingReferenceEndpoint PostingReference { get; }
	public PracticeAreaEndpoint PracticeArea { get; }
	public PreferenceEndpoint Preference { get; }
	public RateClassEndpoint RateClass { get; }
	public RoleEndpoint Role { get; }
	public TagEndpoint Tag { get; }
	public TimeEntryEndpoint TimeEntry { get; }
	public UserEndpoint User { get; }
	public ImmutableArray<Endpoint> Endpoints { get; }

	/// <summary>
	/// Filters Endpoints down to those that are Endpoint&lt;TJson&gt; and returns the first one, or
	/// null when none match. For example, if both Tag and Role implemented the same
	/// Endpoint&lt;TJson&gt;, Role would be returned because it comes earlier in the list.
	/// </summary>
	public Endpoint<TJson>? TryGetEndpoint<TJson>() {
		return Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
	}

	/// <summary>
	/// Receives a request message from the builder. The token values are copied into the headers
	/// first, and then the challenge token is cleared. The partner id comes from Application and is
	/// null when there is no application.
	/// </summary>
	private async Task ActionAuthorizationAsync(HttpRequestMessage Message, CancellationToken Token) {
		var Values = AccessToken.ToDictionary();
		Message.Headers.Set(Values, true);

		Message.Headers.SetChallengeToken(null);
		Message.Headers.SetPartnerId(Application?.PartnerId);

		// new Uri throws if Shard.Uri is not an absolute URI, so a bad shard address fails while
		// the request is being prepared.
		Message.Headers.Referrer = new Uri(Shard.Uri);
	}
}

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record ApiClientApplication : DisplayRecord {
	public required string PartnerId { get; init; }
}

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record ApiClientToken : DisplayRecord {
	public ApiClientToken() {
		DeviceId = string.Empty;
		UserToken = string.Empty;
		OrganizationId = string.Empty;
	}

	public string DeviceId { get; init; }
	public string UserToken { get; init; }
	public string OrganizationId { get; init; }

	public IDictionary<string, string> ToDictionary() {
		// Builds a new dictionary on every call, with keys compared ignoring case, so a lookup by
		// a differently cased name still finds its value.
		var Results = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) {
			{ ApiClientTokenNames.DeviceId, DeviceId },
			{ ApiClientTokenNames.UserToken, UserToken },
			{ ApiClientTokenNames.OrganizationId, OrganizationId }
		};

		return Results;
	}
}
