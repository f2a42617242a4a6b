/*
 * Holds the JSON key names used in HelloSign API responses as string constants, covering error,
 * warning and paging nodes and each entity's node.
 */
namespace UniversalMigrator.Connectivity.HelloSign;

internal static class ResponseJsonNodes
{
    public const string Error = "error";
    public const string Warnings = "warnings";
    public const string Paging = "list_info";
    public const string Account = "account";
    public const string SignatureRequest = "signature_request";
    public const string Team = "team";
    public const string Template = "template"; 
    /// <summary>
    /// The plural keys below sit beside the singular ones above.
    /// </summary>
    public const string SignatureRequests = "signature_requests";
    public const string Templates = "templates";
    public const string TeamMembers = "members";
}
