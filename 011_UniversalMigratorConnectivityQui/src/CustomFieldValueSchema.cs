/*
 * Names the JSON keys of a custom field entry and defines the enum read from its "Type" key.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    #region Details

    /// <summary>
    /// Value points to "StringValue" and CustomFieldDefinitionName to "Name", so these C# names do
    /// not match their keys.
    /// </summary>
    public static class CustomFieldValueSchema
    {

        /// <summary json-type="System.Int16">
        /// 
        /// </summary>
        public const string CustomFieldDefinitionId = "DefinitionId";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string CustomFieldDefinitionName = "Name";
        /// <summary json-type="CustomFieldDefinitionType">
        /// 
        /// </summary>
        public const string Type = "Type";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Value = "StringValue";
    }

    /// <summary>
    /// The attributes bind JSON text ending in "Type" to shorter members, so "StringType" reads as
    /// String and "DateType" as Date; Unknown, lacking an attribute, is 0 and the default.
    /// </summary>
    public enum CustomFieldDefinitionType
    {
        Unknown,
        [JsonStringEnumMemberName("StringType")]
        String,
        [JsonStringEnumMemberName("BooleanType")]
        Boolean,
        [JsonStringEnumMemberName("NumberType")]
        Number,
        [JsonStringEnumMemberName("DateType")]
        Date
    }
}
#endregion
