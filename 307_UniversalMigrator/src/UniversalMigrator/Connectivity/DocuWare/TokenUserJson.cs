/*
 * Holds the identity claims returned by the authentication's userinfo endpoint; Sub is the value
 * UserEndpoint compares with each user's Id to find the current user, and the debugger display
 * shows only the email.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record TokenUserJson
        : JsonRecord
    {
        public required string Host_Id { get; init; }
        public required string Name { get; init; }
        public required string Org_Guid { get; init; }
        public required string Organization { get; init; }
        public required string Product_Type { get; init; }
        public required string Sub { get; init; }
        public required string User_Email { get; init; }
        public required string UserName { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(User_Email);
    }
}
