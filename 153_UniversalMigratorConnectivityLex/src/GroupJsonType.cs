/*
 * Declares group kinds and a converter whose case attributes give each named kind a JSON string
 * identical to its member name, underscores included.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

[GenerateEnumJsonConverter]
[JsonConverter(typeof(GroupJsonTypeConverter))]
public enum GroupJsonType {
    /// <summary>
    /// Default value when unset; no JSON string is paired with it.
    /// </summary>
    Unknown = 0,
    Firm_Admin,
    All_Tenant_Users,
    Regular,
}

#pragma warning disable format
[GenerateEnumJsonConverterCase<GroupJsonType>(nameof(GroupJsonType.Firm_Admin),       "Firm_Admin"      )]
[GenerateEnumJsonConverterCase<GroupJsonType>(nameof(GroupJsonType.All_Tenant_Users), "All_Tenant_Users")]    
[GenerateEnumJsonConverterCase<GroupJsonType>(nameof(GroupJsonType.Regular),          "Regular"         )]        
#pragma warning restore format
public partial class GroupJsonTypeConverter : JsonConverter<GroupJsonType> {
}
