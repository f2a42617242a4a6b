/*
 * Describes one activity tag category record as JSON. Each property is bound to its field name on
 * the wire, and the two reference ids pass through SalesforceIdConverter. The debugger display and
 * ToString both extend what JsonBase already prints rather than replacing it.
 */
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Advologix.Json;

public record ActivityTagCategoryJson : JsonBase
{
    [JsonPropertyName("advpm__Active__c")]
    public bool IsActive { get; init; }
    [JsonPropertyName("advpm__Standard__c")]
    public bool IsStandard { get; init; }
    [JsonPropertyName("advpm__Default__c")]
    public bool IsDefault { get; init; }
    [JsonPropertyName("Name")]
    public string? Subject { get; init; }
    [JsonPropertyName("advpm__Description__c")]
    public string? Description { get; init; }
    /// <summary>
    /// Both reference ids are read and written through SalesforceIdConverter instead of as plain
    /// strings.
    /// </summary>
    [JsonPropertyName("advpm__Matter__c"), JsonConverter(typeof(SalesforceIdConverter))]
    public string? MatterId { get; init; }
    [JsonPropertyName("advpm__Account__c"), JsonConverter(typeof(SalesforceIdConverter))]
    public string? AccountId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends Subject after whatever the base builder collected, so the debugger display shows
        // the record's Name field.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);
    }

    /// <summary>
    /// PrintMembers here always returns true, so the space before the closing brace is always
    /// written, giving text like ActivityTagCategoryJson { ..., IsActive = True, ... }.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(typeof(ActivityTagCategoryJson).Name);
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows the base fields only when the base printed any, so the list never begins
        // with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("IsActive = ");
        builder.Append(IsActive.ToString());
        builder.Append(", IsStandard = ");
        builder.Append(IsStandard.ToString());
        builder.Append(", IsDefault = ");
        builder.Append(IsDefault.ToString());
        builder.Append(", Subject = ");
        // The object cast selects Append(object), which writes nothing for null; a missing Subject
        // prints as "Subject = " directly followed by ", Description = ".
        builder.Append((object?)Subject);
        builder.Append(", Description = ");
        builder.Append((object?)Description);
        builder.Append(", MatterId = ");
        builder.Append((object?)MatterId);
        builder.Append(", AccountId = ");
        builder.Append((object?)AccountId);
        return true;
    }
}
