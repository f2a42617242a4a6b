/*
 * Three classes implement the trust ledger, trust office and user endpoint interfaces by sending
 * each call to InvokeAsync from EndpointAggregator. Each passes a lambda that takes an endpoint
 * instance and calls the same method with the same arguments and cancellation token.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

namespace UniversalMigrator.Connectivity.LeapDesktop {
    public class TrustLedgerEndpointAggregator : EndpointAggregator<ITrustLedgerEndpoint>, ITrustLedgerEndpoint {
        public Task<TrustResponseJson> GetAsync(string MatterId, global::System.Threading.CancellationToken Token = default) {
            return InvokeAsync(x => x.GetAsync(MatterId, Token));
        }
    }
    public class TrustOfficeEndpointAggregator : EndpointAggregator<ITrustOfficeEndpoint>, ITrustOfficeEndpoint {
        /// <summary>
        /// Both deletion flags and the token pass through unchanged; the aggregator adds no
        /// filtering of its own.
        /// </summary>
        public Task<TrustOfficeJson> GetAsync(bool PayType_IsDeleted, bool Account_IsDeleted, global::System.Threading.CancellationToken Token = default) {
            return InvokeAsync(x => x.GetAsync(PayType_IsDeleted, Account_IsDeleted, Token));
        }
    }
    public class UserEndpointAggregator : EndpointAggregator<IUserEndpoint>, IUserEndpoint {
        public Task<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo.UserInfo> GetCurrentUserAsync(global::System.Threading.CancellationToken Token = default) {
            return InvokeAsync(x => x.GetCurrentUserAsync(Token));
        }
    }
}
