using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

// The caches and queries the extract agents read: each list cache reads one record type through
// the client's list interface; each get query reads the full record of every id a list cache
// holds; each list-many query reads the child records of every id a list cache holds.

public class UserListApiCache : ListApiCache<UserListJson>;

public class UserGetApiQuery : GetApiQuery<UserGetJson, UserListApiCache>;

public class UserGetApiCache : AsyncDictionary<string, UserGetJson>.FromQuery<UserGetApiQuery>;

public class NameListApiCache : ListApiCache<NameJson>;

public class NameNoteApiQuery : ListManyApiQuery<NameNoteJson, NameListApiCache>;

public class NamePhoneAddressApiQuery : ListManyApiQuery<PhoneAddressJson, NameListApiCache>;

public class NamePostalAddressApiQuery : ListManyApiQuery<PostalAddressJson, NameListApiCache>;

public class NameSocialAddressApiQuery : ListManyApiQuery<SocialAddressJson, NameListApiCache>;

public class NameEmailAddressApiQuery : ListManyApiQuery<EmailAddressJson, NameListApiCache>;

public class MatterListApiCache : ListApiCache<MatterListJson>;

public class MatterGetApiQuery : GetApiQuery<MatterGetJson, MatterListApiCache>;

public class MatterParticipatingUserQuery : ListManyApiQuery<MatterParticipatingUserJson, MatterListApiCache>;

public class MatterNoteApiQuery : ListManyApiQuery<MatterNoteJson, MatterListApiCache>;

public class MatterCustomFieldDefinitionListApiCache : ListApiCache<CustomFieldDefinitionJson>;

public class CaseTypeListApiCache : ListApiCache<CaseTypeListJson>;

public class DocumentCategoryListApiCache : ListApiCache<DocumentCategoryJson>;

public class AppointmentTypeApiCache : ListApiCache<AppointmentTypeJson>;

public class TaskEntryListApiCache : ListApiCache<TaskEntryListJson>;

public class TaskEntryGetApiQuery : GetApiQuery<TaskEntryGetJson, TaskEntryListApiCache>;

/// <summary>
/// Matters by their case number, which calendar entries carry instead of the matter's id.
/// </summary>
public class MatterListApiCache_ByCaseNumber : AsyncLookup<long, MatterListJson>.FromQuery<MatterListApiCache>
{
    protected override long GetId(MatterListJson Input) => Input.CaseNumber;
}

/// <summary>
/// Appointment types by their title, which calendar entries carry as their type.
/// </summary>
public class AppointmentTypeApiCache_BySubject : AsyncLookup<string, AppointmentTypeJson>.FromQuery<AppointmentTypeApiCache>
{
    protected override string GetId(AppointmentTypeJson Input) => Input.Title;
}
