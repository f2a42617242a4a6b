using System.Collections.Concurrent;
using System.Collections.Immutable;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments;

public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
		public AuthenticationQueue() : this(GlobalApplications.UniversalMigrator.Applications) { }
		/// <summary>
		/// The input is copied into an immutable array, so later changes to the source do not
		/// affect lookups.
		/// </summary>
		public AuthenticationQueue(IEnumerable<Application> Applications)
		{
				Apps = Applications.ToImmutableArray();
		}
		protected ImmutableArray<Application> Apps { get; }
		/// <summary>
		/// The random request id of each sign-in link handed out; a callback is accepted once for each.
		/// </summary>
		private ConcurrentDictionary<string, Application> Requests { get; } = new();
		public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
		{
				// The application Key and a random id of this sign-in travel in the state. The
				// callback maps the Key back to an application.
				string Request = $"{Guid.NewGuid()}";
				Requests[Request] = Application;
				string State = AuthenticationQueueStateHelpers.ConvertToString(new AuthenticationQueueState{Key = Application.Key, Request = Request});
				// The host URI, with the serialized state added as the queue parameter, becomes
				// the state of the sign-in link.
				string LoginState = new UriBuilder(HostUri).WithParameter(QueueParameter, State).ToString();
				return AuthorizationUrl.ForApplication(Application, Application.RedirectUri, LoginState);
		}
		/// <summary>
		/// Returns null when the state is null or names no sign-in handed out here, the code is
		/// missing, or no application has the Key.
		/// </summary>
		protected override async Task<ApiClient> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
		{
			ApiClient Client = null;
				AuthenticationQueueState? State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);
			if (State is not null && State.Request is string Request && Requests.TryRemove(Request, out _))
			{
				if (arg.Code is string Code)
				{
					Application? App = Apps.Where(x => x.Key == State.Key)
																 .FirstOrDefault();
					if(App is not null)
					{
						// Uses the same redirect URI that built the sign-in link.
						Client = await ApiClient.FromAuthCodeAsync(App, App.RedirectUri, Code);
					}
				}
			}
			return Client;
		}
}
