/*
 * Holds one contact as a record of init-only properties, so an instance is fixed once built and
 * changed copies come from a with-expression; it passes string as the type argument of JsonBase.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CosmoLex
{
    public record ContactJson : JsonBase<string>
    {
        public string Code { get; init; }
        public string ContactTypeLabel { get; init; }
        public string PrimaryContactEmail { get; init; }
        public double UnpaidAmount { get; init; }
        public double UnbilledAmount { get; init; }
        public double OperatingRetainerBalance { get; init; }
        public double TrustRetainerBalance { get; init; }
        public string ActiveLabel { get; init; }
        public string Notes { get; init; }
        public string Name { get; init; }
        public string DisplayName { get; init; }
        public string ContactType { get; init; }
        public string EntityName { get; init; }
        /// <summary>
        /// Nullable, so a missing value stays null and is kept apart from an explicit false.
        /// </summary>
        public bool? ClientAsEntity { get; init; }
        public string PrimaryContactName { get; init; }
        public string Email { get; init; }
        public string Address1 { get; init; }
        public string Address2 { get; init; }
        public string City { get; init; }
        public string State { get; init; }
        public string Country { get; init; }
        public string StateLongName { get; init; }
        public string CountryLongName { get; init; }
        public string Zip { get; init; }
        public string WorkPhoneNumber { get; init; }
        public string CellPhoneNumber { get; init; }
        public string HomePhoneNumber { get; init; }
        public string FaxNumber { get; init; }
        public string ClientIdentificationValue { get; init; }
        /// <summary>
        /// Typed as object, so its runtime type is whatever the code that fills it assigns, and
        /// readers must check that type before use.
        /// </summary>
        public object MatterAdditionalRecipients { get; init; }
        /// <summary>
        /// Record equality compares these lists by reference, so two contacts with equal but
        /// separately built lists are not equal.
        /// </summary>
        public ImmutableList<PartyJson> Parties { get; init; }
        public ImmutableList<CustomFieldPageJson> CustomFieldPages { get; init; }
        public long AlientInvoiceAddressType { get; init; }
        /// <summary>
        /// Nullable, so null stands for no party id, kept apart from zero.
        /// </summary>
        public long? AdditionalInvoiceEmailPartyId { get; init; }
        public object AdditionalInvoiceEmailAddress { get; init; }
        public long ClientUnpaidInvoiceCount { get; init; }
        public long ClientUnpaidMatterCount { get; init; }
        public long Identifier { get; init; }
        public bool Active { get; init; }
        public string Label { get; init; }
    }
}
