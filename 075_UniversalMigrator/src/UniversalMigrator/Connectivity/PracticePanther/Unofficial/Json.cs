/*
 * Declares record shapes whose properties are bound to snake_case JSON keys by System.Text.Json
 * attributes. String properties default to "" and other properties to false or 0, so a missing key
 * leaves a defined value instead of null. Each record overrides GetDebuggerDisplayBuilder: it
 * calls the base implementation first, then appends its own values to the Type or Data part of the
 * returned builder, so base output always comes before the record's own text.
 */
using CsvHelper.Configuration.Attributes;
using HtmlAgilityPack;
using System;
using System.Text.Json.Serialization;

#nullable enable

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    public record RoleReferenceJson() : JsonBase
    {
        [JsonPropertyName("name")]
        public string Name { get; init; } = "";

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
        }
    }

    /// <summary>
    /// Unlike the other records here it derives directly from DisplayRecord rather than JsonBase,
    /// so its debugger text builds only on DisplayRecord's output.
    /// </summary>
    public record TagJson() : DisplayRecord
    {
        [JsonPropertyName("name")]
        public string Name { get; init; } = "";

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
        }
    }

    public record MatterParticipatingContactListJson() : JsonBase
    {
#pragma warning disable CA1720 // Identifier contains type name
        /// <summary>
        /// A missing key leaves this false.
        /// </summary>
        [JsonPropertyName("is_relationship_selected")]
        public bool IsRelationshipSelected { get; init; } = false;

        [JsonPropertyName("contact_account_name")]
        public string ContactAccountName { get; init; } = "";

        [JsonPropertyName("contact_display_name")]
        public string ContactDisplayName { get; init; } = "";

        [JsonPropertyName("contact_guid")]
        public string ContactGuid { get; init; } = "";

        [JsonPropertyName("contact_full_name")]
        public string ContactFullName { get; init; } = "";

        [JsonPropertyName("contact_email")]
        public string ContactEmail { get; init; } = "";

        [JsonPropertyName("contact_mobile")]
        public string ContactMobile { get; init; } = "";

        [JsonPropertyName("contact_office")]
        public string ContactOffice { get; init; } = "";

        [JsonPropertyName("contact_ext")]
        public string ContactExt { get; init; } = "";

        [JsonPropertyName("contact_home")]
        public string ContactHome { get; init; } = "";
#pragma warning restore CA1720 // Identifier contains type name

        [JsonPropertyName("contact_fax")]
        public string ContactFax { get; init; } = "";

        [JsonPropertyName("project_name_and_number")]
        public string ProjectNameAndNumber { get; init; } = "";

        [JsonPropertyName("project_guid")]
        public string ProjectGuid { get; init; } = "";

        [JsonPropertyName("relationship_name")]
        public string RelationshipName { get; init; } = "";

        [JsonPropertyName("notes")]
        public string Notes { get; init; } = "";

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Relationship name goes into the Type part and the contact's full name into Data, so
            // entries can be told apart by role and by person.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(RelationshipName)
                .Data.Add(ContactFullName);
        }
    }

    public record TenantJson() : JsonBase
    {
        /// <summary>
        /// Properties here use set rather than init, so they can be reassigned after construction,
        /// unlike the other records in this file.
        /// </summary>
        [JsonPropertyName("name")]
        public string Name { get; set; } = "";

        /// <summary>
        /// Kept as the raw integer from the JSON; it stays 0 when the key is absent.
        /// </summary>
        [JsonPropertyName("type")]
        public int Type { get; set; } = 0;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.Add(Name);
        }
    }
}
