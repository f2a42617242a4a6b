/*
 * Defines cached queries over the Box API for users, groups, group memberships and metadata
 * templates. ApiQuery runs each query with the default client from ApiClients and yields nothing
 * when there is no default client. Each cache is paired with its query and keys entries by the
 * object's Id. Memberships depend on the group cache: the membership query enumerates every cached
 * group and merges a membership listing for each one, so groups must be available before
 * memberships can be listed.
 */
using Box.Sdk.Gen.Schemas;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Common.Box.Agents {
	public class UserApiQuery : ApiQuery<UserFull> {
		protected override IAsyncEnumerable<UserFull> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {

			var iterator = UserEndpoint.GetQuery(ApiClient.BoxClient.Users);

			return iterator;

		}
	}

	public class UserApiCache : AsyncDictionary<string, UserFull, UserFull>.FromQuery<UserApiQuery> {
		protected override string GetId(UserFull Input) {
			return Input.Id;
		}
	}

	public class GroupApiQuery : ApiQuery<GroupFull> {
		protected override IAsyncEnumerable<GroupFull> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {

			var iterator = GroupEndpoint.GetQuery(ApiClient.BoxClient.Groups);

			return iterator;

		}
	}

	public class GroupApiCache : AsyncDictionary<string, GroupFull, GroupFull>.FromQuery<GroupApiQuery> {
		protected override string GetId(GroupFull Input) {
			return Input.Id;
		}
	}

	public class GroupMembershipApiQuery : ApiQuery<GroupMembership> {

		public required GroupApiCache Cache { init; protected get; }

		protected override IAsyncEnumerable<GroupMembership> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {

			// Each cached group yields its own membership listing, and MergeAsync joins these
			// per-group streams into the single sequence this query returns.
			var iterator = Cache
			.Select((x) => {
				return GroupMembershipEndpoint.GetQuery(ApiClient.BoxClient.Memberships, x.Id);
			})
			.MergeAsync()
			;

			return iterator;

		}
	}

	public class GroupMembershipApiCache : AsyncDictionary<string, GroupMembership, GroupMembership>.FromQuery<GroupMembershipApiQuery> {
		protected override string GetId(GroupMembership Input) {
			return Input.Id;
		}
	}

	public class MetadataTemplateApiQuery : ApiQuery<MetadataTemplate> {
		protected override IAsyncEnumerable<MetadataTemplate> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {

			// Global and enterprise templates come from separate cursor walks, and merging them
			// lets one cache hold both, keyed by Id.
			var iterator = new LinearCursorWalker<MetadataTemplate>[] {
				MetadataTemplateEndpoint.GetGlobalQuery(ApiClient.BoxClient.MetadataTemplates),
				MetadataTemplateEndpoint.GetEnterpriseQuery(ApiClient.BoxClient.MetadataTemplates),
			}
			.MergeAsync()
			;

			return iterator;

		}
	}

	public class MetadataTemplateApiCache : AsyncDictionary<string, MetadataTemplate, MetadataTemplate>.FromQuery<MetadataTemplateApiQuery> {
		protected override string GetId(MetadataTemplate Input) {
			return Input.Id;
		}
	}

	public abstract class ApiQuery<TJson> : AsyncQuery<TJson> {
		protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token);
		public required ApiClientInfoResults ApiClients { init; protected get; }

		protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token) {
			IAsyncEnumerable<TJson> ret = AsyncEnumerable.Empty<TJson>();
			// With no default client the query returns an empty sequence instead of throwing, so
			// callers simply see no items.
			if (this.ApiClients.DefaultClient is { } ApiClient) {
				ret = GetValuesAsync(ApiClient, Token);
			}
			return ret;
		}
	}

}
