/*
 * Defines a generic query that streams every record of one JSON type from the default API client's
 * endpoint for that type, plus one empty subclass per record type that only fixes the type
 * parameter. The overload that takes a client picks the endpoint, skips tables the table cache
 * does not hold, and delegates to ListAsync, which subclasses may override to filter the listing.
 * A separate lookup fetches the content document links for one content document id and keeps them
 * in a size-bounded memory cache.
 */
using System.Collections.Immutable;

using Microsoft.Extensions.Caching.Memory;

using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

using Task = System.Threading.Tasks.Task;

#nullable enable
namespace UniversalMigrator.Common.Advologix.Agents
{
	public class ObjectApiQuery<TJson> : AsyncQuery<TJson>
		where TJson : JsonBase, new()
	{
		public required ApiClientInfoResults ApiClients { protected get; init; }
		public required TableApiCache Tables { protected get; init; }
		protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
		{
			// With no default client the result stays an empty sequence, never null.
			IAsyncEnumerable<TJson> results = AsyncEnumerable.Empty<TJson>();
			var ApiClient = ApiClients.DefaultClient;
			if (ApiClient is not null)
			{
				results = GetValuesAsync(ApiClient, Token);
			}
			return results;
		}
		protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			IAsyncEnumerable<TJson> results = AsyncEnumerable.Empty<TJson>();
			var endpointBase = GetEndpoint(ApiClient);
			if (endpointBase is not null)
			{
				// The table cache's ById map is checked with the endpoint's table name; a type
				// whose table is absent yields no items and makes no API call.
				if (Tables.ById.ContainsKey(endpointBase.TableName))
				{
					results = ListAsync(ApiClient, endpointBase, Token);
				}
			}
			else
			{
				// A null endpoint means the client has no endpoint for TJson; because this method
				// is not an iterator, the exception is raised when the method is called, not when
				// the results are enumerated.
				throw new OperationNotImplementedForTypeException<TJson>();
			}
			return results;
		}
		protected virtual EndpointBase<TJson>? GetEndpoint(ApiClient ApiClient)
		{
			// Subclasses can override this to supply another endpoint for the same JSON type.
			return ApiClient.GetEndpoint<TJson>();
		}
		protected virtual IAsyncEnumerable<TJson> ListAsync(ApiClient ApiClient, EndpointBase<TJson> Endpoint, CancellationToken Token)
		{
			// Unfiltered listing; an override can pass a search request instead, as the task query
			// does.
			return Endpoint.ListAsync(Token);
		}
	}
	public class ContentDocumentApiQuery : ObjectApiQuery<ContentDocumentJson>
	{
	}
	public class ContentDocumentAssociationLookup_ByContentDocumentId : AsyncInitializer
	{
		public required ApiClientInfoResults ApiClients { protected get; init; }
		private MemoryCache Cache { get; }
		public ContentDocumentAssociationLookup_ByContentDocumentId()
		{
			// SizeLimit 1000 with every entry sized 1 caps the cache at 1000 content document ids.
			var options = new MemoryCacheOptions()
			{
				SizeLimit = 1000,
				ExpirationScanFrequency = System.TimeSpans.OneMinute,
			};
			Cache = new MemoryCache(options);
		}
		public async Task<ImmutableArray<ContentDocumentLinkJson>> GetByContentDocumentIdAsync(string Id, CancellationToken Token = default)
		{
			ImmutableArray<ContentDocumentLinkJson> results = [];
			// A blank id or a missing default client returns an empty array without touching the
			// cache.
			if (Id.IsNotBlank())
			{
				var ApiClient = ApiClients.DefaultClient;
				if (ApiClient is not null)
				{
					results = await Cache.GetOrCreateAsync(Id, async x =>
					{
						// A MemoryCache with a SizeLimit throws when an entry has no size, so each
						// id counts as one unit.
						x.SetSize(1);
						// The link list is materialized once per id so later calls reuse it; the
						// factory captures the token of the first caller for that id.
						return (await ApiClient.ContentDocumentLink.FilterByContentDocumentIdAsync([Id], Token).ToListAsync(Token).DefaultAwait()).ToImmutableArray();
					}).DefaultAwait();
				}
			}

			return results;
		}
	}
	public class ContentDocumentAssociationApiQuery : ObjectApiQuery<ContentDocumentLinkJson>
	{
	}
	public class ContentDocumentHistoryApiQuery : ObjectApiQuery<ContentDocumentHistoryJson>
	{
	}
	public class ContentFolderApiQuery : ObjectApiQuery<ContentFolderJson>
	{
	}
	public class ContentVersionApiQuery : ObjectApiQuery<ContentVersionJson>
	{
	}
	public class ContentVersionCommentApiQuery : ObjectApiQuery<ContentVersionCommentJson>
	{
	}
	public class ContentWorkspaceApiQuery : ObjectApiQuery<ContentWorkspaceJson>
	{
	}
	public class ActivityTagApiQuery : ObjectApiQuery<ActivityTagJson>
	{
	}
	public class ActivityTagCategoryApiQuery : ObjectApiQuery<ActivityTagCategoryJson>
	{
	}
	public class AccountApiQuery : ObjectApiQuery<AccountJson>
	{
	}
	public class ContactApiQuery : ObjectApiQuery<ContactJson>
	{
	}
	public class EmailMessageApiQuery : ObjectApiQuery<EmailMessageJson>
	{
	}
	public class EmailMessageRelationApiQuery : ObjectApiQuery<EmailMessageRelationJson>
	{
	}
	public class EventApiQuery : ObjectApiQuery<EventJson>
	{
	}
	public class EventAttendeeApiQuery : ObjectApiQuery<EventAttendeeJson>
	{
	}
	public class ExpenseActivityApiQuery : ObjectApiQuery<ExpenseActivityJson>
	{
	}
	public class IndividualApiQuery : ObjectApiQuery<IndividualJson>
	{
	}
	public class MatterApiQuery : ObjectApiQuery<MatterJson>
	{
	}
	public class NoteApiQuery : ObjectApiQuery<NoteJson>
	{
	}
	public class ProfileApiQuery : ObjectApiQuery<ProfileJson>
	{
	}
	public class RecordTypeApiQuery : ObjectApiQuery<RecordTypeJson>
	{
	}
	public class ParticipantApiQuery : ObjectApiQuery<ParticipantJson>
	{
	}
	public class TimeActivityApiQuery : ObjectApiQuery<TimeActivityJson>
	{
	}
	public class UserApiQuery : ObjectApiQuery<UserJson>
	{
	}
	public class RateApiQuery : ObjectApiQuery<RateJson>
	{
	}
}
