using System.Data.Common;
using System.Data.SqlTypes;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities
{
    /// <summary>Represents the 'ActivityTemplate' JSON data record.</summary>
    public record ActivityTemplateJson : JsonRecord, IHasId<string>
    {
        /// <summary>The id of the record.</summary>
        [JsonPropertyName("TaskCodeGUID")]
        public string? Id { get; init; }

        /// <summary>The 'TaxCodeGUID' of this <see cref="Id"/> to get.</summary>
        public string? TaxCodeGUID { get; init; }

        /// <summary>The 'NameFileAs' of this <see cref="Id"/> to get.</summary>
        public string? NameFileAs { get; init; }

        /// <summary>The 'BillingDescription' of this <see cref="Id"/> to get.</summary>
        public string? BillingDescription { get; init; }

        /// <summary>The 'CalculationScript' of this <see cref="Id"/> to get.</summary>
        public string? CalculationScript { get; init; }

        /// <summary>The 'IncTax' of this <see cref="Id"/> to get.</summary>
        public bool? IncTax { get; init; }

        /// <summary>The 'GroupOnInvoice' of this <see cref="Id"/> to get.</summary>
        public bool? GroupOnInvoice { get; init; }

        /// <summary>The 'Deleted' of this <see cref="Id"/> to get.</summary>
        public bool? Deleted { get; init; }

        /// <summary>The 'Timed' of this <see cref="Id"/> to get.</summary>
        public bool? Timed { get; init; }

        /// <summary>The 'RowVersion' of this <see cref="Id"/> to get.</summary>
        public long? RowVersion { get; init; }

        /// <summary>The 'RateID' of this <see cref="Id"/> to get.</summary>
        public long? RateID { get; init; }

        /// <summary>The 'CalculationMode' of this <see cref="Id"/> to get.</summary>
        public long? CalculationMode { get; init; }

        /// <summary>The 'BillingMode' of this <see cref="Id"/> to get.</summary>
        public long? BillingMode { get; init; }

        /// <summary>The 'AmountRate' of this <see cref="Id"/> to get.</summary>
        public decimal? AmountRate { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(NameFileAs).Data.AddFlag(BillingDescription, nameof(BillingDescription)).Status.IsDeleted(Deleted ?? default);
    }
}
