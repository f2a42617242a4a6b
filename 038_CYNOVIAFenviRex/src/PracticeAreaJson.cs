/*
 * Models one practice area as returned by the REST API and deserialized by System.Text.Json
 * through SourceGenerationContext, on top of JsonBase closed over Int64 and
 * PracticeAreaForeignKeysJson. The flags are read through BoolJsonConverter_TF, and the debugger
 * display adds the area's Name.
 */
using System;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record PracticeAreaJson : JsonBase<System.Int64, PracticeAreaForeignKeysJson>
    {
        // ReSharper disable RedundantNameQualifier
        public required string Name { get; init; }
        public string? Description { get; init; }
        public string? CopyrightHolder { get; init; }
        public string? CopyrightContact { get; init; }
        public string? CopyrightEmail { get; init; }

        /// <summary>
        /// Each flag uses BoolJsonConverter_TF, the same converter SourceGenerationContext lists.
        /// Because these flags are neither nullable nor required, a flag missing from the payload
        /// stays false.
        /// </summary>
        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool TrackActualTime { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool TrackBillableTime { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsForMarketingCampaign { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsForMarketingEvents { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsForEmployees { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsForCrm { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsForDebtCollection { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsDisabled { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool IsBillable { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool EnableActionImage { get; init; }

        public string? DefaultEmailSubject { get; init; }
        public string? LogoFilename { get; init; }
        public string? CustomLogoFilename { get; init; }
        public string? CustomLogoDirectory { get; init; }
        /// <summary>
        /// The file size and timestamp are kept as raw text and nothing here parses them, whereas
        /// PracticeAreaRequest sends them typed as long? and DateTime.
        /// </summary>
        public string? CustomLogoFilesize { get; init; }
        public string? CustomLogoModifiedTimestamp { get; init; }
        public string? TemplateIdentifier { get; init; }

        /// <summary>
        /// Unlike the flags above, these three are required: with System.Text.Json, a payload
        /// missing any of them makes deserialization throw instead of defaulting to false.
        /// </summary>
        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public required bool AllowCloseWithOpenInvoice { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public required bool AllowInlineCustomizing { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public required bool CanCreate { get; init; }

        /// <summary>
        /// Chains onto the base builder, so the debugger shows what the base adds followed by this
        /// area's Name.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
    }
    // ReSharper restore RedundantNameQualifier
}
