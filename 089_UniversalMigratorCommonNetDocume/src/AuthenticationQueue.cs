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
		public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
		{
				// Only the application Key travels in the state. The callback maps it back to an
				// application.
				string State = AuthenticationQueueStateHelpers.ConvertToString(new AuthenticationQueueState{Key = Application.Key});
				// The host URI, with the serialized state added as the queue parameter, becomes
				// the state of the sign-in link.
				string LoginState = new UriBuilder(HostUri).WithParameter(QueueParameter, State).ToString();
				return AuthorizationUrl.ForApplication(Application, Application.RedirectUri, LoginState);
		}
		/// <summary>
		/// Returns null when the state is null, the code is missing, or no application has the Key.
		/// </summary>
		protected override async Task<ApiClient> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
		{
			ApiClient Client = null;
				AuthenticationQueueState? State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);
			if (State is not null)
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
