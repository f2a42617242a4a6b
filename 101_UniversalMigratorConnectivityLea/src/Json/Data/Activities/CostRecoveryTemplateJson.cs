using System.Data.Common;
using System.Data.SqlTypes;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities
{
    /// <summary>Represents the 'CostRecoveryTemplate' JSON data record.</summary>
    public record CostRecoveryTemplateJson : JsonRecord, IHasId<string>
    {
        /// <summary>The id of the record.</summary>
        [JsonPropertyName("TaskCodeGUID")]
        public string? Id { get; init; }

        /// <summary>The 'PurchaseSupplierCardGUID' of this <see cref="Id"/> to get.</summary>
        public string? PurchaseSupplierCardGUID { get; init; }

        /// <summary>The 'TaxCodeGUID' of this <see cref="Id"/> to get.</summary>
        public string? TaxCodeGUID { get; init; }

        /// <summary>The 'NameFileAs' of this <see cref="Id"/> to get.</summary>
        public string? NameFileAs { get; init; }

        /// <summary>The 'BillingDescription' of this <see cref="Id"/> to get.</summary>
        public string? BillingDescription { get; init; }

        /// <summary>The 'Deleted' of this <see cref="Id"/> to get.</summary>
        public bool? Deleted { get; init; }

        /// <summary>The 'IncTax' of this <see cref="Id"/> to get.</summary>
        public bool? IncTax { get; init; }

        /// <summary>The 'GroupOnInvoice' of this <see cref="Id"/> to get.</summary>
        public bool? GroupOnInvoice { get; init; }

        /// <summary>The 'PurchaseMode' of this <see cref="Id"/> to get.</summary>
        public long? PurchaseMode { get; init; }

        /// <summary>The 'AmountEach' of this <see cref="Id"/> to get.</summary>
        public decimal? AmountEach { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(NameFileAs).Data.AddFlag(BillingDescription, nameof(BillingDescription)).Status.IsDeleted(Deleted ?? default);
    }
}
