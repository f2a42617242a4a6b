/*
 * Reads records of many types from a remote API as async streams, and the cache classes expose
 * some of them as keyed dictionaries. The base query takes the default API client, looks up the
 * endpoint for the key and record type, pages through all results with each page passing through a
 * request-rate queue, and removes repeated Ids. Most concrete classes only fix the type arguments.
 * A few instead run one search per contact or matter taken from another cache and merge those
 * searches concurrently. CurrentUserApiCache narrows the user cache to records flagged as current.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using CYNOVIA.FenviRex;
using System.Data;
using UniversalMigrator.Agents;
using System.Text.Json;
using System.Threading;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Common.FenviRex.Agents
{
	/// <summary>
	/// TKey is the type of the Id on TJson, and that Id is what duplicates are matched on.
	/// </summary>
	public abstract class ApiQuery<TKey, TJson> : AsyncQuery<TJson> where TJson : JsonBase<TKey>
	{
		/// <summary>
		/// If DefaultClient is null, the query yields nothing rather than failing.
		/// </summary>
		public required ApiClientInfoResults ApiClients { protected get; init; }
		/// <summary>
		/// Every page request made by this query or its overrides is passed through this queue
		/// before its records are flattened out.
		/// </summary>
		public required Http_Requests_Per_Window_Queue ActionLimit { protected get; init; }
		/// <summary>
		/// Duplicates are removed here, after the overridable per-client method runs. Records
		/// returned by more than one page or per-parent search therefore come out once, keeping the
		/// first one seen with each Id.
		/// </summary>
		protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
		{
			if (ApiClients.DefaultClient is { } apiClient)
			{
				await foreach (var x in GetValuesAsync(apiClient, Token).DistinctBy(x => x.Id))
					yield return x;
			}
		}
		protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			// Throws when the client has no endpoint registered for this record type. The
			// overrides below use named endpoints directly, so they never reach this check.
			if (ApiClient.TryGetEndpoint<TKey, TJson>() is not { } x)
				throw new OperationNotImplementedForTypeException<TJson>();
			// The search has no conditions, so it walks every record the endpoint returns, one
			// page at a time.
			return x.LinearSearchAsync().AsPagesAsync(Token).WithQueue(ActionLimit).SelectMany();
		}
	}
	public class MatterCustomObjectDefinitionApiQuery : ApiQuery<long, MatterCustomObjectDefinitionJson>;
	public class MatterCustomObjectInstanceApiQuery : ApiQuery<long, MatterCustomObjectInstanceJson>;
	public class MatterCustomFieldDefinitionApiQuery : ApiQuery<string?, MatterCustomFieldDefinitionJson>;
	public class MatterCustomFieldDefinitionApiCache : AsyncDictionary<string?, MatterCustomFieldDefinitionJson, MatterCustomFieldDefinitionJson>.FromQuery<MatterCustomFieldDefinitionApiQuery>;
	public class RelationshipTypeCustomFieldDefinitionApiQuery : ApiQuery<long, RelationshipTypeCustomFieldDefinitionJson>;
	public class RelationshipTypeCustomFieldPresetApiQuery : ApiQuery<string?, RelationshipTypeCustomFieldPresetJson>;
	public class MatterCustomFieldPresetApiQuery : ApiQuery<string?, MatterCustomFieldPresetJson>;
	public class CalendarAppointmentApiQuery : ApiQuery<long, CalendarAppointmentJson>;
	public class CalendarAppointmentAttendeeApiQuery : ApiQuery<long, CalendarAppointmentAttendeeJson>;
	public class InvoiceApiQuery : ApiQuery<long, InvoiceJson>;
	public class ContactApiQuery : ApiQuery<long, ContactJson>;
	public class ContactRelatedContactApiQuery : ApiQuery<string?, ContactRelatedContactJson>;
	public class PracticeAreaApiQuery : ApiQuery<long, PracticeAreaJson>;
	public class PracticeAreaApiCache : AsyncDictionary<long, PracticeAreaJson, PracticeAreaJson>.FromQuery<PracticeAreaApiQuery>;
	public class RelationshipTypeCustomFieldDefinitionApiCache : AsyncDictionary<long, RelationshipTypeCustomFieldDefinitionJson, RelationshipTypeCustomFieldDefinitionJson>.FromQuery<RelationshipTypeCustomFieldDefinitionApiQuery>;
	public class MatterStageApiQuery : ApiQuery<string?, MatterStageJson>;
	public class ContactApiCache : AsyncDictionary<long, ContactJson, ContactJson>.FromQuery<ContactApiQuery>;
	public class ContactDocumentFolderApiCache : AsyncDictionary<long, ContactDocumentFolderJson, ContactDocumentFolderJson>.FromQuery<ContactDocumentFolderApiQuery>;
	public class MatterDocumentFolderApiCache : AsyncDictionary<long, MatterDocumentFolderJson, MatterDocumentFolderJson>.FromQuery<MatterDocumentFolderApiQuery>;
	public class RelationshipApiCache : AsyncDictionary<string?, RelationshipJson, RelationshipJson>.FromQuery<RelationshipApiQuery>;
	public class RelationshipTypeApiCache : AsyncDictionary<long, RelationshipTypeJson, RelationshipTypeJson>.FromQuery<RelationshipTypeApiQuery>;
	public class RelationshipTypeApiQuery : ApiQuery<long, RelationshipTypeJson>;
	public class RoleApiQuery : ApiQuery<long, RoleJson>;
	public class TaskEntryApiQuery : ApiQuery<long, TaskEntryJson>;
	public class TextMessageApiQuery : ApiQuery<long, TextMessageJson>;
	public class EmailAttachmentApiQuery : ApiQuery<long, EmailAttachmentJson>;

	public class UserApiCache : AsyncDictionary<long, UserJson, UserJson>.FromQuery<UserApiQuery>;
	public class UserApiQuery : ApiQuery<long, UserJson>;
	
	public class RateApiQuery : ApiQuery<long, RateJson>;
	public class RateApiCache : AsyncDictionary<long, RateJson, RateJson>.FromQuery<RateApiQuery>;

	public class ContactNoteApiQuery : ApiQuery<long, ContactNoteJson>
	{
		public required ContactApiCache Cache { protected get; init; }
		/// <summary>
		/// Starts one search per contact in the contact cache and excludes notes whose source is
		/// the system. MergeAsync runs these per-contact streams concurrently, bounded by
		/// AgentConcurrency.WebRequests, and SelectMany flattens the pages into single notes.
		/// </summary>
		protected override IAsyncEnumerable<ContactNoteJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			return Cache.SafeValues
				.Select(x => ApiClient.ContactNote.LinearSearchAsync(SearchConditions.ContactId(x.Id), SearchConditions.Source_IsNot_System()).AsPagesAsync().WithQueue(ActionLimit))
				.MergeAsync(() => AgentConcurrency.WebRequests)
				.SelectMany();
		}
	}

	/// <summary>
	/// Derives the current user from UserApiCache instead of issuing a separate API request.
	/// </summary>
	public class CurrentUserApiCache : AsyncValue<UserJson>.FirstOrDefault<UserApiCache>
	{
		/// <summary>
		/// Calling base.Where first keeps any filtering the base class applies, and only then adds
		/// the IsCurrent test.
		/// </summary>
		protected override IAsyncEnumerable<UserJson> Where(IAsyncEnumerable<UserJson> Input) => base.Where(Input).Where(x => x.IsCurrent);
	}
	public class MatterDocumentFileApiQuery : ApiQuery<long, MatterDocumentFileJson>
	{
		public required MatterApiCache Cache { protected get; init; }
		/// <summary>
		/// Searches once per matter in MatterApiCache, so the number of searches grows with the
		/// number of cached matters. For example, 50 matters start 50 searches, and at most the
		/// configured number run at once.
		/// </summary>
		protected override IAsyncEnumerable<MatterDocumentFileJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			return Cache.SafeValues
				.Select(x => ApiClient.MatterDocumentFile.LinearSearchAsync(SearchConditions.MatterId(x.Id)).AsPagesAsync().WithQueue(ActionLimit))
				.MergeAsync(() => AgentConcurrency.WebRequests)
				.SelectMany();
		}
	}
	public class ContactDocumentFileApiQuery : ApiQuery<long, ContactDocumentFileJson>
	{
		public required ContactApiCache Cache { protected get; init; }
		/// <summary>
		/// Follows the same per-parent pattern as the note query, keyed by contact Id, but has no
		/// source filter, so files from every source are returned.
		/// </summary>
		protected override IAsyncEnumerable<ContactDocumentFileJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			return Cache.SafeValues
				.Select(x => ApiClient.ContactDocumentFile.LinearSearchAsync(SearchConditions.ContactId(x.Id)).AsPagesAsync().WithQueue(ActionLimit))
				.MergeAsync(() => AgentConcurrency.WebRequests)
				.SelectMany();
		}
	}
	public class MatterDocumentFolderApiQuery : ApiQuery<long, MatterDocumentFolderJson>
	{
		public required MatterApiCache Cache { protected get; init; }
		/// <summary>
		/// Per-matter folder search. MatterDocumentFolderApiCache is built on this query, so
		/// reading that cache triggers one search per cached matter.
		/// </summary>
		protected override IAsyncEnumerable<MatterDocumentFolderJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			return Cache.SafeValues
				.Select(x => ApiClient.MatterDocumentFolder.LinearSearchAsync(SearchConditions.MatterId(x.Id)).AsPagesAsync().WithQueue(ActionLimit))
				.MergeAsync(() => AgentConcurrency.WebRequests)
				.SelectMany();
		}
	}
	public class ContactDocumentFolderApiQuery : ApiQuery<long, ContactDocumentFolderJson>
	{
		public required ContactApiCache Cache { protected get; init; }
		/// <summary>
		/// Per-contact folder search, and the source of ContactDocumentFolderApiCache. It depends
		/// on ContactApiCache being filled first, because that cache supplies the contact Ids.
		/// </summary>
		protected override IAsyncEnumerable<ContactDocumentFolderJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			return Cache.SafeValues
				.Select(x => ApiClient.ContactDocumentFolder.LinearSearchAsync(SearchConditions.ContactId(x.Id)).AsPagesAsync().WithQueue(ActionLimit))
				.MergeAsync(() => AgentConcurrency.WebRequests)
				.SelectMany();
		}
	}
}
