/*
 * Concrete query types for each LegalServer record kind. Most add nothing to ApiQuery and use its
 * type-based endpoint lookup. The category queries tie SystemLookupPresetApiQuery to a fixed
 * preset table.
 */
namespace UniversalMigrator.Common.LegalServer.Agents;
using LS = UniversalMigrator.Connectivity.LegalServer;

public class UserApiQuery : ApiQuery<LS.UserJson>
{

}

public class CompanyApiQuery : ApiQuery<LS.CompanyJson>
{
	
}

public class PersonApiQuery : ApiQuery<LS.PersonJson>
{
	
}

public class MatterApiQuery : ApiQuery<LS.MatterJson>
{
	
}

/// <summary>
/// Pairs MatterApiQuery with UuidCache, so matters are keyed by their Uuid string.
/// </summary>
public class MatterApiCache : UuidCache<LS.MatterJson, MatterApiQuery>
{
	
}

public class NoteApiQuery : ApiQuery<LS.NoteJson>
{
	
}

public class EventApiQuery : ApiQuery<LS.EventJson>
{
	
}

public class TaskEntryApiQuery : ApiQuery<LS.TaskEntryJson>
{
	
}

public class DocumentFileApiQuery : ApiQuery<LS.DocumentFileJson>
{
	
}

/// <summary>
/// Task categories are read from the task_type preset table rather than from a typed endpoint.
/// </summary>
public class TaskEntryCategoryApiQuery : SystemLookupPresetApiQuery
{
	public TaskEntryCategoryApiQuery() : base(LS.SystemPresetNames.task_type) { }
}

public class CalendarEntryCategoryApiQuery : SystemLookupPresetApiQuery
{
	public CalendarEntryCategoryApiQuery() : base(LS.SystemPresetNames.event_type) { }
}

public class DocumentCategoryApiQuery : SystemLookupPresetApiQuery
{
	public DocumentCategoryApiQuery() : base(LS.SystemPresetNames.document_type) { }
}
