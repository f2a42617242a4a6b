namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// The REST paths the endpoints join onto the site's address, written like the paths in
/// <see cref="ListEndpoint"/> ("web/lists…"); an item is addressed as
/// BeforeListId + list id + AfterListId + item id + what follows.
/// </summary>
internal static class EndpointPath
{
    public const string List = "web/siteusers";
    public const string Describe = "web/currentuser";
    /// <summary>The login name goes into the @v parameter (<see cref="TokenName.LoginName"/>).</summary>
    public const string UserProfile = "SP.UserProfiles.PeopleManager/GetPropertiesFor(accountName=@v)";

    public const string BeforeListId = "web/lists(guid'";
    public const string AfterListId = "')/items(";
    public const string AfterId = ")/versions";
    public const string OpenVersion = ")/file/versions(";
    public const string AfterVersionId = ")/$value";
    public const string OpenCurrentVersion = ")/file/$value";
    public const string AfterListIdStream = "')/RenderListDataAsStream";

    /// <summary>
    /// Where the row limit goes in the view XML: the view that StreamItemEndpoint builds holds no
    /// query, so it goes before the view's end.
    /// </summary>
    public const string BeforeQuery = "</View>";
}
