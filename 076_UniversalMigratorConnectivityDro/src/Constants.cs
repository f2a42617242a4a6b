namespace UniversalMigrator.Connectivity.DropBox;

/// <summary>
/// The fixed texts of the Dropbox API v2 that the endpoints read by name alone (imported with a
/// static using): the scheme, the OAuth routes and form fields, the argument names and the RPC routes.
/// </summary>
public static class Constants
{
    public const string Schema = "https://";

    /// <summary>
    /// OAuth 2 routes: the sign-in page (on the auth host) and the token call (on the API host).
    /// AuthorizationQuery is appended to the sign-in address: the code flow, with a refresh token.
    /// </summary>
    public static class AuthorizationEndpointInfo
    {
        public const string Authorization = "/oauth2/authorize";
        public const string AuthorizationQuery = "&response_type=code&token_access_type=offline";
        public const string Content = "/oauth2/token";
    }

    /// <summary>
    /// Form fields and grant types of the token call, and the argument names of the RPC calls.
    /// </summary>
    public static class FieldNames
    {
        public const string Account_Id = "account_id";
        public const string Application_Key = "client_id";
        public const string Application_RedirectUri = "redirect_uri";
        public const string Application_Secret = "client_secret";
        public const string Authorization_Code = "authorization_code";
        public const string Code = "code";
        public const string Grant_Type = "grant_type";
        public const string Limit = "limit";
        public const string Path = "path";
        public const string Refresh_Token = "refresh_token";
        public const string Rev = "rev";
    }

    /// <summary>
    /// RPC routes, joined onto the API host (download onto the content host).
    /// </summary>
    public static class Fragments
    {
        public const string Files_Download = "/2/files/download";
        public const string Files_ListFolder = "/2/files/list_folder";
        public const string Files_ListFolderContinue = "/2/files/list_folder/continue";
        public const string Files_ListRevisions = "/2/files/list_revisions";
        public const string Team_Get_Info = "/2/team/get_info";
        public const string Team_Groups_List = "/2/team/groups/list";
        public const string Team_Groups_ListContinue = "/2/team/groups/list/continue";
        public const string Team_Groups_Members_List = "/2/team/groups/members/list";
        public const string Team_Groups_Members_ListContinue = "/2/team/groups/members/list/continue";
        public const string Team_List = "/2/team/members/list";
        public const string Team_ListContinue = "/2/team/members/list/continue";
        public const string Team_Namespaces_List = "/2/team/namespaces/list";
        public const string Team_Namespaces_ListContinue = "/2/team/namespaces/list/continue";
        public const string Users_GetCurrentAccount = "/2/users/get_current_account";
        public const string Users_GetCurrentAdmin = "/2/team/token/get_authenticated_admin";
        public const string Users_Get_Account = "/2/users/get_account";
    }
}
