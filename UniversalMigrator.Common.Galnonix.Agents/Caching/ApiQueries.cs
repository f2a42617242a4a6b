/*
 * Pairs each imported record type with a query class that closes ApiQuery<T> over it and adds no
 * members. For groups, posting references, practice areas, task codes and users it also declares a
 * cache. Each cache is an AsyncDictionary keyed by string and built FromQuery over the matching
 * query class, so its contents come from the query named in its declaration.
 */
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Common.Galnonix.Agents;

// The listings the agents read, each through the default client's endpoint for its type, and the
// caches of them by id.

public class ActivityCodeApiQuery : ApiQuery<ActivityCodeJson>;

public class BankAccountApiQuery : ApiQuery<BankAccountJson>;

public class BillingGroupApiQuery : ApiQuery<BillingGroupJson>;

public class CaseFileApiQuery : ApiQuery<CaseFileJson>;

public class CaseFileGroupApiQuery : ApiQuery<CaseFileGroupJson>;

public class ContactApiQuery : ApiQuery<ContactJson>;

public class GroupApiQuery : ApiQuery<GroupJson>;

/// <summary>
/// Only five record types have a cache; every other listing here is reached through its query
/// alone.
/// </summary>
public class GroupApiCache : AsyncDictionary<string, GroupJson>.FromQuery<GroupApiQuery>;

public class InterestGroupApiQuery : ApiQuery<InterestGroupJson>;

public class PostingReferenceApiQuery : ApiQuery<PostingReferenceJson>;

public class PostingReferenceApiCache : AsyncDictionary<string, PostingReferenceJson>.FromQuery<PostingReferenceApiQuery>;

public class PracticeAreaApiQuery : ApiQuery<PracticeAreaJson>;

public class PracticeAreaApiCache : AsyncDictionary<string, PracticeAreaJson>.FromQuery<PracticeAreaApiQuery>;

public class RateClassApiQuery : ApiQuery<RateClassJson>;

public class RoleApiQuery : ApiQuery<RoleJson>;

public class TagApiQuery : ApiQuery<TagJson>;

public class TaskCodeApiQuery : ApiQuery<TaskCodeJson>;

public class TaskCodeApiCache : AsyncDictionary<string, TaskCodeJson>.FromQuery<TaskCodeApiQuery>;

public class TaxGroupApiQuery : ApiQuery<TaxGroupJson>;

public class TimeEntryApiQuery : ApiQuery<TimeEntryJson>;

public class UserApiQuery : ApiQuery<UserJson>;

/// <summary>
/// Each cache names the query over the same record type its dictionary holds, here UserApiQuery
/// over UserJson.
/// </summary>
public class UserApiCache : AsyncDictionary<string, UserJson>.FromQuery<UserApiQuery>;
