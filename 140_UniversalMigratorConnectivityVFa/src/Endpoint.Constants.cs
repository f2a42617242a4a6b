namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// The request paths and parameter names the endpoints use. The original table is not in this
/// repository: each value is read back from its name (an underscore stands for itself, a word
/// joined without one is taken as camelCase), so the letter case is inferred, not known.
/// </summary>
public abstract partial class Endpoint
{
	protected const string PATH_API_USERS_AUTHENTICATE = "/api/users/authenticate";
	protected const string PATH_API_USERS_DO_LOGIN = "/api/users/do_login";
	protected const string PATH_API_USERS_GETCURRENTUSER = "/api/users/getCurrentUser";
	protected const string PATH_API_BOOTHS_LISTBOOTHS = "/api/booths/listBooths";
	/// <summary>The booth id is appended.</summary>
	protected const string PATH_API_BOOTHS_GETBOOTH = "/api/booths/getBooth/";
	protected const string PATH_API_CLIENTS_GETCLIENTS = "/api/clients/getClients";
	protected const string PATH_API_CONTACTS_GETCONTACTS = "/api/contacts/getContacts";
	protected const string PATH_API_CONTACTS_GETCONTACT = "/api/contacts/getContact";
	protected const string PATH_API_GROUPS_GETADMINGROUPS = "/api/groups/getAdminGroups";
	protected const string PATH_API_WEBINARS_LISTWEBINARS = "/api/webinars/listWebinars";
	/// <summary>The webinar id is appended.</summary>
	protected const string PATH_API_WEBINARS_GETWEBINAR = "/api/webinars/getWebinar/";

	protected const string NAME_USER_NAME = "user_name";
	protected const string NAME_PASSWORD = "password";
	protected const string NAME_PIN = "pin";
	protected const string NAME_APP_ID = "app_id";
	protected const string NAME_APPID = "appId";
	protected const string NAME_PAGESIZE = "pageSize";
	protected const string NAME_PAGENUMBER = "pageNumber";
	protected const string NAME_ID_CONTACT = "id_contact";

	protected static class ENTITY
	{
		public const string EMPTY = "";
	}
}
