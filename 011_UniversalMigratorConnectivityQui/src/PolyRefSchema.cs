using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Keys of a reference that also names its target kind. The id sits under "value", the same key
    /// RefSchema uses.
    /// </summary>
    public static class PolyRefSchema
    {
        /// <summary json-type="System.String">
        /// The target's endpoint path.
        /// </summary>
        public const string Type = "type";
        /// <summary json-type="System.String">
        /// A relative target endpoint path that identifies the target resource.
        /// An absolute target endpoint path.
        /// </summary>
        public const string Id = "value";
    }
}
