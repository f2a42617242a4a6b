/*
 * Pairs Enabled and Disabled with the JSON strings ENABLED and DISABLED through case attributes on
 * the enum's converter.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

[GenerateEnumJsonConverter]
[JsonConverter(typeof(GroupJsonStatusConverter))]
public enum GroupJsonStatus {
    /// <summary>
    /// Default value when unset; no JSON string is paired with it.
    /// </summary>
    Unknown = 0,
    Enabled,
    Disabled,
}

#pragma warning disable format
[GenerateEnumJsonConverterCase<GroupJsonStatus>(nameof(GroupJsonStatus.Enabled),  "ENABLED" )]
[GenerateEnumJsonConverterCase<GroupJsonStatus>(nameof(GroupJsonStatus.Disabled), "DISABLED")]    
#pragma warning restore format
public partial class GroupJsonStatusConverter : JsonConverter<GroupJsonStatus> {
}
