/*
 * Holds the enums and the shared timestamp interface for this connector's JSON requests; each
 * enum's first member has value 0, so a default or uninitialized value reads as that member.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZenleVik {
    /// <summary>
    /// Only Person and Company carry explicit JSON string names; Unknown, at 0, is the default
    /// value.
    /// </summary>
    public enum ContactJsonType {
        Unknown,
        [JsonStringEnumMemberName("Person")]
        Person,
        [JsonStringEnumMemberName("Company")]
        Company
    }

    public enum CustomFieldDefinitionFieldType {
        Unknown,
        Short_Text,
        Long_Text,
        Numeric,
        Boolean,
        Date,
        List,
        Currency
    }

    public enum CustomFieldDefinitionParentType {
        Unknown,
        Case,
        Client,
        Company,
        Expense,
        Time,
        Time_and_Expense
    }

    public enum InvoiceJsonStatus {
        Unknown,
        Draft,
        Unsent,
        Sent,
        Paid,
        Overdue,
        Partial,
        Forwarded,
    }

    public enum MatterJsonBillingType {
        Unknown,
        Hourly,
        Contingency,
        Flat,
        Mixed,
        Pro_Bono
    }

    public enum MatterJsonStatus {
        Unknown,
        Open,
        Closed
    }

    /// <summary>
    /// Both timestamps are init-only, so they can be set only during object initialization or
    /// deserialization.
    /// </summary>
    public interface IJsonBase {
        [JsonPropertyName("created_at")]
        public DateTimeOffset Created_At { get; init; }

        [JsonPropertyName("updated_at")]
        public DateTimeOffset Updated_At { get; init; }
    }

    public enum PhoneCommunicationType {
        Unknown,
        Incoming,
        Outgoing
    }

    /// <summary>
    /// Unlike the other enums, value 0 here is None rather than Unknown.
    /// </summary>
    public enum TaskEntryPriority {
        None,
        Low,
        Medium,
        High
    }
}
