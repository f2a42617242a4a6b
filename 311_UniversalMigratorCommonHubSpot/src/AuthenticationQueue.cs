namespace UniversalMigrator.Common.HubSpot {
    /// <summary>
    /// Turns a login link into an API client. The app key travels in the OAuth state so the
    /// returning callback can be matched back to its registered application, with a random request
    /// id that the callback must bring back once.
    /// </summary>
    public class AuthenticationQueue : global::Framework.Authentication.Proxy.Queue.AuthenticationQueueBase<global::UniversalMigrator.Connectivity.HubSpot.Application, global::UniversalMigrator.Connectivity.HubSpot.ApiClient> {
        public AuthenticationQueue(global::System.Collections.Generic.IEnumerable<global::UniversalMigrator.Connectivity.HubSpot.Application> Applications) : base() {
            // Snapshot of the applications given at construction; later changes to the source
            // sequence are not seen.
            Apps = [.. Applications];
        }
        protected global::System.Collections.Immutable.ImmutableList<global::UniversalMigrator.Connectivity.HubSpot.Application> Apps { get; }
        /// <summary>
        /// The random request id of each login link handed out; a callback is accepted once for each.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<string, global::UniversalMigrator.Connectivity.HubSpot.Application> Requests { get; } = new();
        public override async global::System.Threading.Tasks.Task<string> RequestLoginUriAsync(global::UniversalMigrator.Connectivity.HubSpot.Application Application, string HostUri) {
            // The state is the serialized app key and a random id of this login, added as a query
            // parameter on the host address, which then becomes the redirect address of the
            // authorization link.
            string Request = global::System.Guid.NewGuid().ToString();
            Requests[Request] = Application;
            string State = AuthenticationQueueStateHelpers.ConvertToString(new() { Key = Application.Key, Request = Request }), RedirectUri = new global::System.UriBuilder(HostUri).WithParameter(@"State", State).ToString();
            return global::UniversalMigrator.Connectivity.HubSpot.AuthorizationUrl.ForApplication(Application, RedirectUri);
        }
        protected override global::System.Threading.Tasks.Task ProcessErrorAsync(global::Framework.Authentication.Proxy.Local.AuthAcceptanceEventArgs args, global::System.Exception ex) => base.ProcessErrorAsync(args, ex);
        /// <summary>
        /// Returns null instead of throwing when the state does not parse or names no login handed
        /// out here, the code is missing, or no registered app has the key in the state.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task<global::UniversalMigrator.Connectivity.HubSpot.ApiClient?> ProcessRequestAsync(global::Framework.Authentication.Proxy.Local.AuthAcceptanceEventArgs arg) {
            global::UniversalMigrator.Connectivity.HubSpot.ApiClient? Value = null;
            global::UniversalMigrator.Common.HubSpot.AuthenticationQueueState? State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);
            if (State is not null && State.Request is string Request && Requests.TryRemove(Request, out _)) {
                string? Code = arg.Code;
                if (Code is not null) {
                    // Only the first app with a matching key is used, so duplicate keys make later
                    // entries unreachable.
                    global::UniversalMigrator.Connectivity.HubSpot.Application? Application = Apps.Where(x => x.Key == State.Key).FirstOrDefault();
                    if (Application is not null) {
                        // Exchanges the one-time authorization code for a client bound to the
                        // matched application.
                        Value = await global::UniversalMigrator.Connectivity.HubSpot.AuthorizationEndpoint.GetApiClientAsync(Application, Code).DefaultAwait();
                    }
                }
            }
            return Value;
        }
    }
}
