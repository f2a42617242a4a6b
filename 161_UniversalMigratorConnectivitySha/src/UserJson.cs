/*
 * Holds a user record read from JSON, with its long identity inherited from IdRecord<long> and its
 * name identifier in a nested UserJsonId; the debugger text adds Email and LoginName.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint
{
    public record UserJson : IdRecord<long>
    {
        /// <summary>
        /// The odata names contain dots, so they need explicit JSON names to bind to these
        /// properties.
        /// </summary>
        [JsonPropertyName("odata.type")]
        public string Odata_Type { get; init; }
        [JsonPropertyName("odata.id")]
        public string Odata_Id { get; init; }
        [JsonPropertyName("odata.editLink")]
        public string Odata_EditLink { get; init; }
        public bool IsHiddenInUI { get; init; }
        public string LoginName { get; init; }
        public string Title { get; init; }
        public long PrincipalType { get; init; }
        public string Email { get; init; }
        public string Expiration { get; init; }
        public bool IsEmailAuthenticationGuestUser { get; init; }
        public bool IsShareByEmailGuestUser { get; init; }
        public bool IsSiteAdmin { get; init; }
        /// <summary>
        /// A nested JSON object that deserializes into its own record rather than into flat fields.
        /// </summary>
        public UserJsonId UserId { get; init; }
        public string UserPrincipalName { get; init; }

        /// <summary>
        /// Builds on the base debugger text by adding Email as data and LoginName as postfix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Data.Add(Email)
                       .Postfix.Add(LoginName);
        }
    }
}
