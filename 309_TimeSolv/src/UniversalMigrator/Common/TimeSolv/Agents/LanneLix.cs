/*
 * Declares the concrete TimeSolv queries. Most of them only fix the JSON type and rely on ApiQuery
 * to find its endpoint and page through it. Contact associations are the exception: they are
 * fetched per contact, using ids from a contact cache. ContactApiCache caches contacts by a long
 * key and fills itself from ContactApiQuery.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;

namespace UniversalMigrator.Common.TimeSolv.Agents;

public class ContactAssociationApiQuery : ApiQuery<ContactAssociationJson>
{
	public required ContactApiCache Cache { protected get; init; }
	
	protected override IAsyncEnumerable<ContactAssociationJson> GetValuesAsync(ApiClient ApiClient,CancellationToken Token)
	{
		// Each cached contact's id drives one ListAsync call, run at most at the shared
		// web-request concurrency. The per-contact lists are flattened into one stream, and no
		// endpoint lookup is made for this type.
		return AsyncEnumerableHelpers.SelectMany(Cache.SafeValues.ToAsyncEnumerable().ConvertAsync(x => ApiClient.ContactAssociations.ListAsync(x.Id),
													  () => AgentConcurrency.WebRequests));
	}
}

public class ContactApiCache : ApiCache<long, ContactJson, ContactApiQuery>;

public class ContactApiQuery : ApiQuery<ContactJson>;

public class UserApiQuery : ApiQuery<UserJson>;

public class ClientCategory1ApiQuery : ApiQuery<ClientCategory1Json>;

public class ClientCategory2ApiQuery : ApiQuery<ClientCategory2Json>;

public class AbbreviationApiQuery : ApiQuery<AbbreviationJson>;

public class CalendarEntryApiQuery : ApiQuery<CalendarEntryJson>;

public class ClientApiQuery : ApiQuery<ClientJson>;

public class ExpenseActivityApiQuery : ApiQuery<ExpenseActivityJson>;

public class ExpenseCodeApiQuery : ApiQuery<ExpenseCodeJson>;

public class InvoiceApiQuery : ApiQuery<InvoiceJson>;

public class TimeActivityApiQuery : ApiQuery<TimeActivityJson>;

public class TrustBankAccountApiQuery : ApiQuery<TrustBankAccountJson>;

public class TrustTransactionApiQuery : ApiQuery<TrustTransactionJson>;

public class TaskCodeApiQuery : ApiQuery<TaskCodeJson>;

public class TaskEntryApiQuery : ApiQuery<TaskEntryJson>;

public class TaskEntryAssignmentApiQuery : ApiQuery<TaskEntryAssignmentJson>;

public class ProjectApiQuery : ApiQuery<ProjectJson>;

public class ProjectAssignmentApiQuery : ApiQuery<ProjectAssignmentJson>;
