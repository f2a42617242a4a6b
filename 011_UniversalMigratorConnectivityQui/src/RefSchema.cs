using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Keys of a reference object. The id is read from "value", and "name" is a display label only.
    /// </summary>
    public static class RefSchema
    {
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "name";
        /// <summary json-type="System.String">
        /// The identifier of the entity getting referenced.
        /// </summary>
        public const string Id = "value";
    }
}
