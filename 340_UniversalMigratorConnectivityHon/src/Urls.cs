namespace UniversalMigrator.Connectivity.Honeybook;

/// <summary>
/// The API paths the endpoints read, relative to the shard's API host; an id is appended where the
/// caller adds one. The service's paths are not in this repository: these follow the sign-in path
/// (/api/v2/...) and the resource names, and need checking against the service.
/// </summary>
internal static class Urls
{
	internal static class Honeybook
	{
		internal static class Get
		{
			internal const string Company = "/api/v2/companies/";
			internal const string Contacts = "/api/v2/contacts";
			internal const string ContactNotes = "/api/v2/notes?contact_id=";
			internal const string Events = "/api/v2/events/";
			internal const string Matters = "/api/v2/projects";
			internal const string MatterNotes = "/api/v2/notes?project_id=";

			internal static string Calendar_Items(string User_Id) => $"/api/v2/users/{User_Id}/calendar_items";
		}
	}
}
