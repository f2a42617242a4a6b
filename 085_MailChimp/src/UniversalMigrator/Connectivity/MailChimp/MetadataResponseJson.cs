/*
 * The /oauth2/metadata reply describing the authorized account. Its DC value is what
 * AuthorizationEndpoint pairs with the token to build the API client.
 */
namespace UniversalMigrator.Connectivity.MailChimp;

public record MetadataResponseJson : DisplayRecord
{
    public string AccountName { get; init; } = "";
    public string Api_Endpoint { get; init; } = "";
    public string DC { get; init; } = "";
    public string Login_Url { get; init; } = "";
    public string Role { get; init; } = "";
    public long User_Id { get; init; }

    public MetadataLoginResponseJson Login { get; init; } = new();
}
