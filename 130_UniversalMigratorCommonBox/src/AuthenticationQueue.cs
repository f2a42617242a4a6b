using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Common.Box {

	/// <summary>
	/// Completes a browser sign-in by matching the returned state to one of the known applications
	/// and exchanging the code for a client.
	/// </summary>
	public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient> {

		public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications) {

			this.Logger = Logger;
			this.Apps = Applications.ToImmutableList();

		}

		protected ILogger Logger { get; }
		protected ImmutableList<Application> Apps { get; }

		/// <summary>
		/// The random request id of each sign-in handed out; a callback is accepted once for each.
		/// </summary>
		private ConcurrentDictionary<string, Application> Requests { get; } = new();

		/// <summary>
		/// The application key travels in the state so the callback can find which application
		/// started the sign-in, with a random id of this sign-in.
		/// </summary>
		public async override Task<string> RequestLoginUriAsync(Application Application, string HostUri) {
			var state = new AuthenticationQueueState {
				Redirect_To = HostUri,
				Key = Application.Key,
				Request = $"{Guid.NewGuid()}"
			};
			Requests[state.Request] = Application;
			return AuthorizationUrl.ForApplication(Application, state);
		}

		protected override async Task<ApiClient> ProcessRequestAsync(AuthAcceptanceEventArgs arg) {

			ApiClient? ret = null;

			// A state that fails to deserialize or names no sign-in handed out here, an unknown key
			// or a missing code all leave the result null, despite the non-null return type.
			var State = StaticJsonSerializer<AuthorizationJsonSerializer>.Instance.Deserialize<AuthenticationQueueState>(arg.State);
			if (State is { } && State.Request is { } request && Requests.TryRemove(request, out _)) {
				// If several applications share a key, the first in the list given to the
				// constructor wins.
				var app = Apps.Where((x) => x.Key == State.Key).FirstOrDefault();
				if (app is { } && arg.Code is { } code) {
					ret = await AuthorizationEndpoint.GetApiClientAsync(app, code);
				}
			}
			return ret!;

		}

	}

	public record AuthenticationQueueState : DisplayRecord {
		public string Redirect_To { get; init; }
		public string Key { get; init; }
		public string Request { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Redirect_To)
				.Data.Add(Key)
				;
		}
	}

}
