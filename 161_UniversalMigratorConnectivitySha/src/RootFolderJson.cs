/*
 * Holds folder metadata read from JSON by System.Text.Json, exposes it under a string identity
 * through IHasId, and adds the folder name and server-relative URL to the debugger text.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint
{
    public record RootFolderJson : DisplayRecord, IHasId<string>
    {
        /// <summary>
        /// IHasId&lt;string&gt; is satisfied by Id, which is filled from the JSON field UniqueId
        /// rather than from a field named Id.
        /// </summary>
        [JsonPropertyName("UniqueId")]
        public string Id { get; init; }

        /// <summary>
        /// The odata names contain dots, so each needs an explicit JSON name to bind.
        /// </summary>
        [JsonPropertyName("odata.type")]
        public string odatatype { get; init; }
        [JsonPropertyName("odata.id")]
        public string odataid { get; init; }
        [JsonPropertyName("odata.editLink")]
        public string odataeditLink { get; init; }
        public bool Exists { get; init; }
        public bool ExistsAllowThrowForPolicyFailures { get; init; }
        public bool IsWOPIEnabled { get; init; }
        public long ItemCount { get; init; }
        public string Name { get; init; }
        public object? ProgID { get; init; }
        public string ServerRelativeUrl { get; init; }
        public DateTimeOffset TimeCreated { get; init; }
        /// <summary>
        /// Nullable, so a JSON null lands here as null, unlike TimeCreated.
        /// </summary>
        public DateTimeOffset? TimeLastModified { get; init; }
        public string WelcomePage { get; init; }

        /// <summary>
        /// Keeps the base debugger text, then adds Name as data and ServerRelativeUrl as postfix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Data.Add(Name)
                       .Postfix.Add(ServerRelativeUrl);
        }
    }
}
