/*
 * Pairs record statuses Active and Inactive with the JSON strings ACTIVE and INACTIVE through case
 * attributes on RecordStatusConverter.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

[GenerateEnumJsonConverter]
[JsonConverter(typeof(RecordStatusConverter))]
public enum RecordStatus {
    /// <summary>
    /// Default when unset; it has no paired JSON string.
    /// </summary>
    Unknown = 0,
    Active,
    Inactive,
}

#pragma warning disable format
[GenerateEnumJsonConverterCase<RecordStatus>(nameof(RecordStatus.Active),   "ACTIVE"  )]
[GenerateEnumJsonConverterCase<RecordStatus>(nameof(RecordStatus.Inactive), "INACTIVE")]    
#pragma warning restore format
public partial class RecordStatusConverter : JsonConverter<RecordStatus> {
}
