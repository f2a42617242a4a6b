/*
 * Runs a two-step login handoff and defines the application settings and an organization-scoped
 * query used with it. RequestLoginUriAsync records a fresh random request id against an
 * application. It puts the application key and that id into a JSON state on the host URI and
 * returns the authorization link. When the host reports the result, ProcessRequestAsync parses the
 * state and removes the id so each link is redeemed once. It then finds the application by key and
 * exchanges the code for an ApiClient. Requests is shared between the two calls, so a login must
 * be requested through the same queue instance that later processes its callback.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Dynamic;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using OAuthProxy;
using UniversalMigrator;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Common.Cal
{
    public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
    {
        protected ILogger Logger { get; }

        public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications)
        {
            this.Logger = Logger;
            // ToImmutableList takes a snapshot at construction, so later changes to the caller's
            // sequence do not affect lookups.
            Apps = Applications.ToImmutableList();
        }

        /// <summary>
        /// Searched by key when a callback arrives; with duplicate keys the first match in the
        /// original order wins.
        /// </summary>
        protected ImmutableList<Application> Apps { get; }

        /// <summary>
        /// The random request id of each login link handed out; a callback is accepted once for each.
        /// </summary>
        private ConcurrentDictionary<string, Application> Requests { get; } = new();

        public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
        {
            // Only the application key and a random id of this login are placed in the state, so
            // the secret never leaves the process through the login link.
            var Request = $"{Guid.NewGuid()}";
            // The entry stays until ProcessRequestAsync removes it on a matching callback.
            Requests[Request] = Application;
            // The same serializer is used in ConvertFromString, so the text placed in the link
            // parses back to the same Key and Request.
            string StateText = AuthenticationQueueStateHelpers.ConvertToString(new AuthenticationQueueState
            {
                Key = Application.Key,
                Request = Request,
            });

            // The state text is attached to the host URI under the given parameter name, and the
            // whole URI becomes the redirect inside the authorization link.
            string RedirectUri = new UriBuilder(HostUri)
            .WithParameter("STATE_PARAMETER_PLACEHOLDER", StateText)
            .ToString();

            return AuthorizationUrl.ForApplication(Application, RedirectUri);
		}

        protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
        {
            // Stays null unless the state parses, the request id is known, the application is
            // found and the exchange returns a client.
            ApiClient? Client = null;

            string Code = arg.Code;

            // The state comes back from the host as the JSON text built in RequestLoginUriAsync;
            // if it does not parse to a state, or names no login handed out here, no client is
            // created and null is returned.
            AuthenticationQueueState? State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);

            if (State != null)
            {
                // Code is checked before TryRemove, so a callback without a code does not use up
                // the request id. TryRemove is atomic, so if two callbacks carry the same id, only
                // one proceeds.
                if (Code != null && State.Request is { } Request && Requests.TryRemove(Request, out _))
                {
                    // The application is looked up in Apps by the key in the state, not taken from
                    // the value stored in Requests. If none matches, the id is already consumed
                    // and null is returned.
                    Application? App = Apps.Where(x => x.Key == State.Key).FirstOrDefault();

                    if (App != null)
                    {
                        // The exchange passes the application's configured RedirectUri, not the
                        // host URI built in RequestLoginUriAsync. A null result leaves Client
                        // null.
                        ApiClient? NewClient = await ApiClient.FromAuthCodeAsync(HttpRequestMessageSenders.SendUsingHttpClient(), App, Code, App.RedirectUri).DefaultAwait();

                        Client = NewClient;
                    }
                }
            }

            return Client;
        }
    }

    /// <summary>
    /// Non Sensitive data to store at a host for state maintenance
    /// </summary>
    public record AuthenticationQueueState : DisplayRecord
    {
        public string Key { get; init; }

        public string Request { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Only Key is added to the debugger display; the request id is not shown.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Key);
        }
    }

    public static class AuthenticationQueueStateHelpers
    {
        public static string ConvertToString(AuthenticationQueueState State)
        {
            return ConfiguredJsonSerializers.NamedEnums.Serialize<AuthenticationQueueState>(State);
        }

        public static AuthenticationQueueState? ConvertFromString(string? State)
        {
            return ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
        }
    }

    internal static class GlobalApplications
    {
        /// <summary>
        /// Assigned once in the static constructor, on first use of the class.
        /// </summary>
        public static GlobalApplication UniversalMigrator { get; }

        static GlobalApplications()
        {
            // Becomes the application's RedirectUri, which ProcessRequestAsync passes to the code
            // exchange for applications built here.
            string RedirectUri = ProxyHosts.Default.RedirectUri;

            string Name = "APPLICATION_NAME";

            // The collection expression creates a new array that nothing else holds, so
            // AsImmutableArray can wrap it without copying.
            var application = new Application
            {
                Name = Name,
                Shard = Shards.NA,
                Key = "YOUR_APP_KEY",
                Secret = "YOUR_APP_SECRET",
                RedirectUri = RedirectUri,
                Scopes = ImmutableCollectionsMarshal.AsImmutableArray<string>(
                [
                    Scope.Address,
                    Scope.Contact,
                    Scope.Organization,
                    Scope.Launch_Grid,
                    Scope.OfflineAccess,
                    Scope.Ltmpts_Eb,
                    Scope.Workorders_Ro,
                    Scope.How_It_Works,
                    Scope.Workarea,
                    Scope.Comps_Ro,
                    Scope.Missions_Ro,
                    Scope.Companies,
                    Scope.ConsoleLogRead,
                    Scope.Despatch_Eb_Ro,
                    Scope.Finance_Ro,
                    Scope.Finance_Rw,
                    Scope.Gp_Ro,
                    Scope.Learning_Rw,
                    Scope.Nps,
                    Scope.OB_supplier,
                    Scope.ODataCnligibilityPerformer_Ro,
            Scope.ODataCnligibilityManagement_Ro,
            Scope.ODataOutboundAcceptancePerformer_Ro,
            Scope.ODataOutboundAcceptanceManagement_Ro,
            Scope.ODataInboundReceiptPerformer_Ro,
            Scope.ODataInboundReceiptManagement_Ro,
            Scope.ODataOnboardingPerformer_Ro,
            Scope.ODataOnboardingManagement_Ro,
            Scope.ODataSaasAssignmentManagement_Ro,
            Scope.ODataSaasAssignmentPerformer_Ro,
            Scope.ODataSubscriptionChangeManagement_Ro,
            Scope.ODataSubscriptionChangePerformer_Ro,
            Scope.ODataSubscriptionPeriodPerformer_Ro,
                    Scope.ODataAccrualsManagement_Ro,
            Scope.ODataAccrualsPerformer_Ro,
            Scope.ODataPercentageOfCalculationPerformer_Ro,
            Scope.ODataPercentageOfCalculationManagement_Ro,
            Scope.ODataRetroCalcHeadersPerformer_Ro,
            Scope.ODataRetroCalcHeadersManagement_Ro,
            Scope.ODataAccruedAmountsPerformer_Ro,
            Scope.ODataAccruedAmountsManagement_Ro,
            Scope.ODataConsumptionQualifyingExpensesPe,
            Scope.ODataConsumptionQualifyingExpensesMa,
            Scope.ODataCustomerRefData1Management_Ro,
            Scope.ODataCustomerRefData1Performer_Ro,
            Scope.ODataCustomerRefData2Management_Ro,
            Scope.ODataCustomerRefData2Performer_Ro,
            Scope.ODataCustomerRefDataManagement_Ro,
            Scope.ODataCustomerRefDataPerformer_Ro,
            Scope.ODataFluctuationCalculationsManagemen,
                ]),
            };

            // Groups the single application under the same name.
            var GlobalApplication = new GlobalApplication
            {
                Name = Name,
                Applications = ImmutableCollectionsMarshal.AsImmutableArray<Application>(
                [
                    application,
                ]),
            };

            UniversalMigrator = GlobalApplication;
        }
    }
}
namespace UniversalMigrator.Common.Cal.Caching
{
    public abstract class OrgApiQuery<TKey, TJson> : ApiQuery<TKey, TJson>
        where TJson : JsonBase<TKey>
    {
        /// <summary>
        /// Subclasses implement this overload and receive an organization that is known to be
        /// non-null.
        /// </summary>
        protected abstract IAsyncEnumerable<TJson> GetValuesInternalAsync(ApiClient ApiClient, UserJson User, OrganizationReferenceJson Org, CancellationToken Token);

        /// <summary>
        /// Sealed, so a subclass cannot bypass the organization check.
        /// </summary>
        protected sealed override async IAsyncEnumerable<TJson> GetValuesInternalAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
        {
            // A null user or a user without an organization gives an empty sequence rather than an
            // exception.
            OrganizationReferenceJson? Org = User?.Organization;

            if (Org is not null)
            {
                // User is non-null here because Org was read through it; the token is passed on
                // unchanged.
                await foreach (TJson json in GetValuesInternalAsync(ApiClient, User!, Org, Token).DefaultAwait())
                {
                    yield return json;
                }
            }
        }
    }
}
