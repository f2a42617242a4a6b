/*
 * Provides a token with an empty session id, which its debugger display reports as not valid.
 */
namespace UniversalMigrator.Connectivity.EBillity
{
    public static class ApiClientTokens
    {
        public static ApiClientToken None { get; } = new ApiClientToken { SessionId = string.Empty };
    }
}
