/*
 * Collects the practice-area fields a caller wants to send and turns them into request content.
 * Each value sits in an Optional wrapper, and GetNextContent passes every one of them, with its
 * camel-case wire name, to an AddProperty chain on a fresh ExpandoObject. Most keys match
 * PracticeAreaJson's property names, so the write side and read side line up field for field. The
 * two linked ids are sent under keys prefixed with "links.".
 */
using System;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    /// <summary>
    /// RequestSourceGenerationContext registers this class, and it serializes with camel-case names
    /// and skips read-only properties.
    /// </summary>
    public class PracticeAreaRequest : RequestBase
    {
        /// <summary>
        /// A new ExpandoObject is built on every call, so content from one call is never shared
        /// with the next. The string passed to each AddProperty is the wire name: renaming a C#
        /// property leaves the payload unchanged, while editing a key string changes what the
        /// server receives.
        /// </summary>
        protected override object GetNextContent() => 
            new ExpandoObject()
                .AddProperty(Name, "name")
                .AddProperty(Description, "description")
                .AddProperty(CopyrightHolder, "copyrightHolder")
                .AddProperty(CopyrightContact, "copyrightContact")
                .AddProperty(CopyrightEmail, "copyrightEmail")
                .AddProperty<bool?>(TrackActualTime, "trackActualTime")
                .AddProperty<bool?>(TrackBillableTime, "trackBillableTime")
                .AddProperty<bool?>(IsForMarketingCampaign, "isForMarketingCampaign")
                .AddProperty<bool?>(IsForMarketingEvents, "isForMarketingEvents")
                .AddProperty<bool?>(IsForEmployees, "isForEmployees")
                .AddProperty<bool?>(IsForCrm, "isForCrm")
                .AddProperty<bool?>(IsForDebtCollection, "isForDebtCollection")
                .AddProperty<bool?>(IsDisabled, "isDisabled")
                .AddProperty<bool?>(IsBillable, "isBillable")
                .AddProperty<bool?>(EnableActionImage, "enableActionImage")
                .AddProperty(DefaultEmailSubject, "defaultEmailSubject")
                .AddProperty(LogoFilename, "logoFilename")
                .AddProperty(CustomLogoFilename, "customLogoFilename")
                .AddProperty(CustomLogoDirectory, "customLogoDirectory")
                .AddProperty<long?>(CustomLogoFilesize, "customLogoFilesize")
                .AddProperty(CustomLogoModifiedTimestamp, "customLogoModifiedTimestamp")
                .AddProperty(TemplateIdentifier, "templateIdentifier")
                .AddProperty<bool?>(AllowCloseWithOpenInvoice, "allowCloseWithOpenInvoice")
                .AddProperty<bool?>(AllowInlineCustomizing, "allowInlineCustomizing")
                .AddProperty<bool?>(CanCreate, "canCreate")
                .AddProperty<long?>(PrimaryParticipantType_Id, "links.primaryParticipantType")
                .AddProperty<long?>(BillingPreference_Id, "links.billingPreference");

        /// <summary>
        /// Every property starts as a fresh Optional instead of null, so unless a caller replaces
        /// it, GetNextContent always hands AddProperty a wrapper, even for fields nobody assigned.
        /// </summary>
        public Optional<string> Name { get; set; } = new Optional<string>();
        public Optional<string> Description { get; set; } = new Optional<string>();
        public Optional<string> CopyrightHolder { get; set; } = new Optional<string>();
        public Optional<string> CopyrightContact { get; set; } = new Optional<string>();
        public Optional<string> CopyrightEmail { get; set; } = new Optional<string>();
        /// <summary>
        /// The flags are Optional&lt;bool?&gt;, and GetNextContent passes them with an explicit
        /// bool? type argument, so AddProperty sees the nullable type whether the caller stores
        /// true, false or null.
        /// </summary>
        public Optional<bool?> TrackActualTime { get; set; } = new Optional<bool?>();
        public Optional<bool?> TrackBillableTime { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsForMarketingCampaign { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsForMarketingEvents { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsForEmployees { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsForCrm { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsForDebtCollection { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsDisabled { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsBillable { get; set; } = new Optional<bool?>();
        public Optional<bool?> EnableActionImage { get; set; } = new Optional<bool?>();
        public Optional<string> DefaultEmailSubject { get; set; } = new Optional<string>();
        public Optional<string> LogoFilename { get; set; } = new Optional<string>();
        public Optional<string> CustomLogoFilename { get; set; } = new Optional<string>();
        public Optional<string> CustomLogoDirectory { get; set; } = new Optional<string>();
        /// <summary>
        /// Sent as long? under customLogoFilesize, while PracticeAreaJson reads the same field back
        /// as text.
        /// </summary>
        public Optional<long?> CustomLogoFilesize { get; set; } = new Optional<long?>();
        /// <summary>
        /// This is a non-nullable DateTime, unlike the other optional values here, and
        /// PracticeAreaJson holds the returned timestamp as a string.
        /// </summary>
        public Optional<DateTime> CustomLogoModifiedTimestamp { get; set; } = 
            new Optional<DateTime>();
        public Optional<string> TemplateIdentifier { get; set; } = new Optional<string>();
        public Optional<bool?> AllowCloseWithOpenInvoice { get; set; } = new Optional<bool?>();
        public Optional<bool?> AllowInlineCustomizing { get; set; } = new Optional<bool?>();
        public Optional<bool?> CanCreate { get; set; } = new Optional<bool?>();
        /// <summary>
        /// These two ids have no matching property on PracticeAreaJson itself. They are written
        /// under links.primaryParticipantType and links.billingPreference.
        /// </summary>
        public Optional<long?> PrimaryParticipantType_Id { get; set; } = new Optional<long?>();
        public Optional<long?> BillingPreference_Id { get; set; } = new Optional<long?>();
    }
}
