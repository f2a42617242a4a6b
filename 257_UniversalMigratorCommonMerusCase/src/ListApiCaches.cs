using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

// The lists that need no parent record: each cache or query reads the client's list of its record
// type (DictionaryApiCache and ApiQuery do that by default) and keeps the records by id.

public class ActivityTypeListApiCache : DictionaryApiCache<string, ActivityTypeListJson>
{
}

public class CalendarEntryCategoryListApiCache : DictionaryApiCache<long, CalendarEntryCategoryListJson>
{
}

public class CalendarEntryListApiCache : DictionaryApiCache<long, CalendarEntryListJson>
{
}

public class CompanyListApiCache : DictionaryApiCache<long, CompanyListJson>
{
}

public class CompanySyncApiCache : DictionaryApiCache<long, CompanySyncJson>
{
}

public class EmailAccountListApiCache : DictionaryApiCache<long, EmailAccountListJson>
{
}

public class InvoiceSyncApiCache : DictionaryApiCache<string, InvoiceSyncJson>
{
}

public class MatterListApiCache : DictionaryApiCache<long, MatterListJson>
{
}

public class MatterStageListApiCache : DictionaryApiCache<long, MatterStageListJson>
{
}

public class PartyGroupListApiCache : DictionaryApiCache<long, PartyGroupListJson>
{
}

public class PeopleTypeListApiCache : DictionaryApiCache<long, PeopleTypeListJson>
{
}

public class PersonListApiCache : DictionaryApiCache<long, PersonListJson>
{
}

public class PersonSyncApiCache : DictionaryApiCache<long, PersonSyncJson>
{
}

public class PracticeAreaListApiCache : DictionaryApiCache<long, PracticeAreaListJson>
{
}

public class TaskEntryListApiCache : DictionaryApiCache<long, TaskEntryListJson>
{
}

public class UserListApiCache : DictionaryApiCache<long, UserListJson>
{
}

public class CourtApiQuery : ApiQuery<CourtJson>
{
}
