/*
 * Holds one case file as an immutable record of text fields, numeric amounts, long-valued dates
 * and status, flags, a nested billing carbon value and two immutable lists, all set once through
 * init accessors. The parameterless constructor gives every string empty text and every list an
 * empty list, and leaves numbers, flags and ModifiedUTC at their defaults. The copy constructor,
 * which `with` expressions run, copies every member from another instance after the base copies
 * its own. PrintMembers feeds the record's ToString text, and Equals and GetHashCode cover the
 * base record plus the same members in the same order. A property added to the record therefore
 * needs a matching line in all four places.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Galnonix
{
    /// <summary>
    /// Represents a Case File data structure.
    /// </summary>
    public record CaseFileJson : JsonBase, IEquatable<CaseFileJson>
    {        
        #region Properties

        /// <summary>
        /// ActivityStatus.
        /// </summary>
        public string ActivityStatus { get; init; }

        /// <summary>
        /// AreaOfLawId.
        /// </summary>
        public string AreaOfLawId { get; init; }

        /// <summary>
        /// BillingAddressContact.
        /// </summary>
        public string BillingAddressContact { get; init; }

        /// <summary>
        /// BillingCarbon.
        /// </summary>
        public CaseFileBillingCarbonJson BillingCarbon { get; init; }

        /// <summary>
        /// BillingInProgress.
        /// </summary>
        public bool BillingInProgress { get; init; }

        /// <summary>
        /// CasefileLocation.
        /// </summary>
        public string CasefileLocation { get; init; }

        /// <summary>
        /// CasefileNumber.
        /// </summary>
        public string CasefileNumber { get; init; }

        /// <summary>
        /// CasefileSplitBills.
        /// </summary>
        public ImmutableList<CasefileSplitBillJson> CasefileSplitBills { get; init; }

        /// <summary>
        /// CloseDate.
        /// </summary>
        public long CloseDate { get; init; }

        /// <summary>
        /// ClosedCasefileNumber.
        /// </summary>
        public string ClosedCasefileNumber { get; init; }

        /// <summary>
        /// ContactId.
        /// </summary>
        public string ContactId { get; init; }

        /// <summary>
        /// CourtId.
        /// </summary>
        public string CourtId { get; init; }

        /// <summary>
        /// CourtJurisdiction.
        /// </summary>
        public string CourtJurisdiction { get; init; }

        /// <summary>
        /// CreditHoldDate.
        /// </summary>
        public long CreditHoldDate { get; init; }

        /// <summary>
        /// CrossReference.
        /// </summary>
        public string CrossReference { get; init; }

        /// <summary>
        /// DefaultBillingSettingsId.
        /// </summary>
        public string DefaultBillingSettingsId { get; init; }

        /// <summary>
        /// DefaultCasefileSettingsId.
        /// </summary>
        public string DefaultCasefileSettingsId { get; init; }

        /// <summary>
        /// DefaultInterestSettingsId.
        /// </summary>
        public string DefaultInterestSettingsId { get; init; }

        /// <summary>
        /// DefaultTaskId.
        /// </summary>
        public string DefaultTaskId { get; init; }

        /// <summary>
        /// DefaultTaxSettingsId.
        /// </summary>
        public string DefaultTaxSettingsId { get; init; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; init; }

        /// <summary>
        /// ElectronicBillingInfoData.
        /// </summary>
        public object ElectronicBillingInfoData { get; init; }

        /// <summary>
        /// ElectronicBillingInfoFormat.
        /// </summary>
        public string ElectronicBillingInfoFormat { get; init; }

        /// <summary>
        /// ExternalId.
        /// </summary>
        public string ExternalId { get; init; }

        /// <summary>
        /// InactiveDate.
        /// </summary>
        public long InactiveDate { get; init; }

        /// <summary>
        /// Judge.
        /// </summary>
        public string Judge { get; init; }

        /// <summary>
        /// MarkupAsPercent.
        /// </summary>
        public decimal MarkupAsPercent { get; init; }

        /// <summary>
        /// ModifiedUTC.
        /// </summary>
        public DateTime ModifiedUTC { get; init; }

        /// <summary>
        /// NetDocumentsIgnore.
        /// </summary>
        public bool NetDocumentsIgnore { get; init; }

        /// <summary>
        /// NetDocumentsUrl.
        /// </summary>
        public string NetDocumentsUrl { get; init; }

        /// <summary>
        /// OpenDate.
        /// </summary>
        public long OpenDate { get; init; }

        /// <summary>
        /// OverrideChargesEstimated.
        /// </summary>
        public decimal OverrideChargesEstimated { get; init; }

        /// <summary>
        /// OverrideContingencyPercent.
        /// </summary>
        public decimal OverrideContingencyPercent { get; init; }

        /// <summary>
        /// OverrideDisbEstimated.
        /// </summary>
        public decimal OverrideDisbEstimated { get; init; }

        /// <summary>
        /// OverrideDisbFirstFlatAmount.
        /// </summary>
        public decimal OverrideDisbFirstFlatAmount { get; init; }

        /// <summary>
        /// OverrideDisbFirstTargetMax.
        /// </summary>
        public decimal OverrideDisbFirstTargetMax { get; init; }

        /// <summary>
        /// OverrideDisbFirstTargetMin.
        /// </summary>
        public decimal OverrideDisbFirstTargetMin { get; init; }

        /// <summary>
        /// OverrideDisbMaximum.
        /// </summary>
        public decimal OverrideDisbMaximum { get; init; }

        /// <summary>
        /// OverrideDisbSubsequentFlatAmount.
        /// </summary>
        public decimal OverrideDisbSubsequentFlatAmount { get; init; }

        /// <summary>
        /// OverrideDisbSubsequentTargetMax.
        /// </summary>
        public decimal OverrideDisbSubsequentTargetMax { get; init; }

        /// <summary>
        /// OverrideDisbSubsequentTargetMin.
        /// </summary>
        public decimal OverrideDisbSubsequentTargetMin { get; init; }

        /// <summary>
        /// OverrideFeeEstimated.
        /// </summary>
        public decimal OverrideFeeEstimated { get; init; }

        /// <summary>
        /// OverrideFeeFirstFlatAmount.
        /// </summary>
        public decimal OverrideFeeFirstFlatAmount { get; init; }

        /// <summary>
        /// OverrideFeeFirstTargetMax.
        /// </summary>
        public decimal OverrideFeeFirstTargetMax { get; init; }

        /// <summary>
        /// OverrideFeeFirstTargetMin.
        /// </summary>
        public decimal OverrideFeeFirstTargetMin { get; init; }

        /// <summary>
        /// OverrideFeeMaximum.
        /// </summary>
        public decimal OverrideFeeMaximum { get; init; }

        /// <summary>
        /// OverrideFeeSubsequentFlatAmount.
        /// </summary>
        public decimal OverrideFeeSubsequentFlatAmount { get; init; }

        /// <summary>
        /// OverrideFeeSubsequentTargetMax.
        /// </summary>
        public decimal OverrideFeeSubsequentTargetMax { get; init; }

        /// <summary>
        /// OverrideFeeSubsequentTargetMin.
        /// </summary>
        public decimal OverrideFeeSubsequentTargetMin { get; init; }

        /// <summary>
        /// OverrideRetainerHoldAmount.
        /// </summary>
        public decimal OverrideRetainerHoldAmount { get; init; }

        /// <summary>
        /// OverrideRetainerMinimum.
        /// </summary>
        public decimal OverrideRetainerMinimum { get; init; }

        /// <summary>
        /// OverrideRetainerTarget.
        /// </summary>
        public decimal OverrideRetainerTarget { get; init; }

        /// <summary>
        /// RateGroupId.
        /// </summary>
        public string RateGroupId { get; init; }

        /// <summary>
        /// ReferralContactId.
        /// </summary>
        public string ReferralContactId { get; init; }

        /// <summary>
        /// ReferralSourceId.
        /// </summary>
        public string ReferralSourceId { get; init; }

        /// <summary>
        /// ReferralSourceName.
        /// </summary>
        public string ReferralSourceName { get; init; }

        /// <summary>
        /// ReferralUser.
        /// </summary>
        public string ReferralUser { get; init; }

        /// <summary>
        /// Staff.
        /// </summary>
        public ImmutableList<CaseFileStaffJson> Staff { get; init; }

        /// <summary>
        /// Status.
        /// </summary>
        public long Status { get; init; }

        /// <summary>
        /// TrustAdminFeeProcessed.
        /// </summary>
        public bool TrustAdminFeeProcessed { get; init; }

        /// <summary>
        /// TrustHoldDate.
        /// </summary>
        public long TrustHoldDate { get; init; }

        #endregion

        #region Public Overrides

        /// <summary>
        /// Gets the debugger display builder.
        /// </summary>
        /// <param name="Builder">The builder function.</param>
        /// <returns>The builder function.</returns>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The base display is extended rather than replaced. The base builder is filled first,
            // then Status goes into the Status section, Description into Data and CasefileNumber
            // into Postfix, and the same builder is returned so callers can keep chaining further
            // sections on it.
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Status.Add(this.Status)
                .Data.Add(this.Description)
                .Postfix.Add(this.CasefileNumber);
        }

        /// <summary>
        /// Prints the members of this record to the given string builder.
        /// </summary>
        /// <param name="builder">The string builder to which the members should be printed.</param>
        /// <returns><see langword="true"/> if any members were printed; otherwise, <see langword="false"/>.</returns>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The base prints its own members and reports whether it wrote any. A separator is
            // needed only when it did, so the first property here never starts with a stray comma
            // when the base printed nothing.
            if (base.PrintMembers(builder))
            {
                // Separators are written before each member rather than after, so the finished
                // text never ends with a trailing comma.
                builder.Append(", ");
            }
            
            // From here each property is written as "Name = value" in declaration order. A null
            // string member writes nothing after the equals sign, because StringBuilder.Append
            // ignores null, so null and empty text look the same in the output.
            builder.Append("ActivityStatus = ");
            builder.Append(ActivityStatus);
                        
            builder.Append(", ");
            builder.Append("AreaOfLawId = ");
            builder.Append(AreaOfLawId);
                        
            builder.Append(", ");
            builder.Append("BillingAddressContact = ");
            builder.Append(BillingAddressContact);
                        
            builder.Append(", ");
            builder.Append("BillingCarbon = ");
            // BillingCarbon goes through Append(object), so the text is whatever that type's
            // ToString returns, and nothing is appended when it is null.
            builder.Append(BillingCarbon);
                        
            builder.Append(", ");
            builder.Append("BillingInProgress = ");
            // Value types are turned to text with ToString, so booleans print as True or False.
            // Numbers and dates further down follow the current culture.
            builder.Append(BillingInProgress.ToString());
                        
            builder.Append(", ");
            builder.Append("CasefileLocation = ");
            builder.Append(CasefileLocation);
                        
            builder.Append(", ");
            builder.Append("CasefileNumber = ");
            // CasefileNumber is also the Postfix of the debugger display, so both views show the
            // same case file number text.
            builder.Append(CasefileNumber);
                        
            builder.Append(", ");
            builder.Append("CasefileSplitBills = ");
            // ImmutableList does not override ToString, so this writes the list's type name rather
            // than its items. An empty list and a list of many split bills print the same text
            // here.
            builder.Append(CasefileSplitBills);
                        
            builder.Append(", ");
            builder.Append("CloseDate = ");
            // CloseDate is a long, so it prints as a plain integer with no date formatting. A
            // value of 0, as a new record has, prints as "CloseDate = 0".
            builder.Append(CloseDate.ToString());
                        
            builder.Append(", ");
            builder.Append("ClosedCasefileNumber = ");
            builder.Append(ClosedCasefileNumber);
                        
            builder.Append(", ");
            builder.Append("ContactId = ");
            builder.Append(ContactId);
                        
            builder.Append(", ");
            builder.Append("CourtId = ");
            builder.Append(CourtId);
                        
            builder.Append(", ");
            builder.Append("CourtJurisdiction = ");
            builder.Append(CourtJurisdiction);
                        
            builder.Append(", ");
            builder.Append("CreditHoldDate = ");
            // CreditHoldDate, like the other long-valued dates, is written as its raw number, so
            // reading it as a date is left to the consumer.
            builder.Append(CreditHoldDate.ToString());
                        
            builder.Append(", ");
            builder.Append("CrossReference = ");
            builder.Append(CrossReference);
                        
            builder.Append(", ");
            builder.Append("DefaultBillingSettingsId = ");
            builder.Append(DefaultBillingSettingsId);
                        
            builder.Append(", ");
            builder.Append("DefaultCasefileSettingsId = ");
            builder.Append(DefaultCasefileSettingsId);
                        
            builder.Append(", ");
            builder.Append("DefaultInterestSettingsId = ");
            builder.Append(DefaultInterestSettingsId);
                        
            builder.Append(", ");
            builder.Append("DefaultTaskId = ");
            builder.Append(DefaultTaskId);
                        
            builder.Append(", ");
            builder.Append("DefaultTaxSettingsId = ");
            builder.Append(DefaultTaxSettingsId);
                        
            builder.Append(", ");
            builder.Append("Description = ");
            // Description is also the Data entry of the debugger display, so the same text appears
            // in both.
            builder.Append(Description);
                        
            builder.Append(", ");
            builder.Append("ElectronicBillingInfoData = ");
            // ElectronicBillingInfoData is typed object, so the text depends on the runtime type
            // stored in it. After the parameterless constructor it holds an empty string and
            // prints nothing after the equals sign.
            builder.Append(ElectronicBillingInfoData);
                        
            builder.Append(", ");
            builder.Append("ElectronicBillingInfoFormat = ");
            builder.Append(ElectronicBillingInfoFormat);
                        
            builder.Append(", ");
            builder.Append("ExternalId = ");
            builder.Append(ExternalId);
                        
            builder.Append(", ");
            builder.Append("InactiveDate = ");
            builder.Append(InactiveDate.ToString());
                        
            builder.Append(", ");
            builder.Append("Judge = ");
            builder.Append(Judge);
                        
            builder.Append(", ");
            builder.Append("MarkupAsPercent = ");
            // Decimal ToString uses the current culture. For example, 12.5 prints as "12.5" under
            // a culture with a point separator and as "12,5" where the comma is the decimal
            // separator, so this text can differ between machines.
            builder.Append(MarkupAsPercent.ToString());
                        
            builder.Append(", ");
            builder.Append("ModifiedUTC = ");
            // DateTime ToString here also uses current-culture formatting and does not show the
            // value's Kind in the text.
            builder.Append(ModifiedUTC.ToString());
                        
            builder.Append(", ");
            builder.Append("NetDocumentsIgnore = ");
            // NetDocumentsIgnore prints as True or False. A new record shows False because the
            // constructor leaves the flag at its default.
            builder.Append(NetDocumentsIgnore.ToString());
                        
            builder.Append(", ");
            builder.Append("NetDocumentsUrl = ");
            builder.Append(NetDocumentsUrl);
                        
            builder.Append(", ");
            builder.Append("OpenDate = ");
            builder.Append(OpenDate.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideChargesEstimated = ");
            // Every Override amount from here on is a decimal printed with the current culture,
            // like MarkupAsPercent. An untouched override and one explicitly set to zero both
            // print as 0, so the text cannot tell them apart.
            builder.Append(OverrideChargesEstimated.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideContingencyPercent = ");
            builder.Append(OverrideContingencyPercent.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbEstimated = ");
            builder.Append(OverrideDisbEstimated.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbFirstFlatAmount = ");
            builder.Append(OverrideDisbFirstFlatAmount.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbFirstTargetMax = ");
            builder.Append(OverrideDisbFirstTargetMax.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbFirstTargetMin = ");
            builder.Append(OverrideDisbFirstTargetMin.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbMaximum = ");
            builder.Append(OverrideDisbMaximum.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbSubsequentFlatAmount = ");
            builder.Append(OverrideDisbSubsequentFlatAmount.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbSubsequentTargetMax = ");
            builder.Append(OverrideDisbSubsequentTargetMax.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideDisbSubsequentTargetMin = ");
            builder.Append(OverrideDisbSubsequentTargetMin.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeEstimated = ");
            builder.Append(OverrideFeeEstimated.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeFirstFlatAmount = ");
            builder.Append(OverrideFeeFirstFlatAmount.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeFirstTargetMax = ");
            builder.Append(OverrideFeeFirstTargetMax.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeFirstTargetMin = ");
            builder.Append(OverrideFeeFirstTargetMin.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeMaximum = ");
            builder.Append(OverrideFeeMaximum.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeSubsequentFlatAmount = ");
            builder.Append(OverrideFeeSubsequentFlatAmount.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeSubsequentTargetMax = ");
            builder.Append(OverrideFeeSubsequentTargetMax.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideFeeSubsequentTargetMin = ");
            builder.Append(OverrideFeeSubsequentTargetMin.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideRetainerHoldAmount = ");
            builder.Append(OverrideRetainerHoldAmount.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideRetainerMinimum = ");
            builder.Append(OverrideRetainerMinimum.ToString());
                        
            builder.Append(", ");
            builder.Append("OverrideRetainerTarget = ");
            builder.Append(OverrideRetainerTarget.ToString());
                        
            builder.Append(", ");
            builder.Append("RateGroupId = ");
            builder.Append(RateGroupId);
                        
            builder.Append(", ");
            builder.Append("ReferralContactId = ");
            builder.Append(ReferralContactId);
                        
            builder.Append(", ");
            builder.Append("ReferralSourceId = ");
            builder.Append(ReferralSourceId);
                        
            builder.Append(", ");
            builder.Append("ReferralSourceName = ");
            builder.Append(ReferralSourceName);
                        
            builder.Append(", ");
            builder.Append("ReferralUser = ");
            builder.Append(ReferralUser);
                        
            builder.Append(", ");
            builder.Append("Staff = ");
            // Staff, like CasefileSplitBills, prints the list's type name rather than its staff
            // entries.
            builder.Append(Staff);
                        
            builder.Append(", ");
            builder.Append("Status = ");
            // Status is printed as its raw long value, the same number the debugger display places
            // in its Status section.
            builder.Append(Status.ToString());
                        
            builder.Append(", ");
            builder.Append("TrustAdminFeeProcessed = ");
            builder.Append(TrustAdminFeeProcessed.ToString());
                        
            builder.Append(", ");
            builder.Append("TrustHoldDate = ");
            // TrustHoldDate is the last member, with nothing after it. A property added below must
            // begin with its own ", " like every block above it.
            builder.Append(TrustHoldDate.ToString());

            // This level always writes its members, so it always returns true, which tells a
            // derived record's PrintMembers to add a separator before its own members.
            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash starts from the base hash and folds in each member in the order Equals
            // compares them. At every step the running value is multiplied by -1521134295 and the
            // member's hash is added, so with base hash h and member hashes a then b the result is
            // (h * -1521134295 + a) * -1521134295 + b, and swapping a and b usually changes it.
            // Null strings and null lists add 0. In an unchecked context, products beyond the int
            // range wrap instead of throwing. Records that are equal produce the same hash because
            // every member is hashed with the same default comparer Equals uses.
            return
                ((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ActivityStatus)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AreaOfLawId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BillingAddressContact)) * -1521134295 + EqualityComparer<CaseFileBillingCarbonJson>.Default.GetHashCode(BillingCarbon)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(BillingInProgress)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CasefileLocation)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CasefileNumber)) * -1521134295 + EqualityComparer<ImmutableList<CasefileSplitBillJson>>.Default.GetHashCode(CasefileSplitBills)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(CloseDate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClosedCasefileNumber)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ContactId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CourtId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CourtJurisdiction)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(CreditHoldDate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CrossReference)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultBillingSettingsId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultCasefileSettingsId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultInterestSettingsId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultTaskId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultTaxSettingsId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<object>.Default.GetHashCode(ElectronicBillingInfoData)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ElectronicBillingInfoFormat)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ExternalId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(InactiveDate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Judge)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(MarkupAsPercent)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(ModifiedUTC)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(NetDocumentsIgnore)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NetDocumentsUrl)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(OpenDate)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideChargesEstimated)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideContingencyPercent)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbEstimated)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbFirstFlatAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbFirstTargetMax)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbFirstTargetMin)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbMaximum)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbSubsequentFlatAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbSubsequentTargetMax)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideDisbSubsequentTargetMin)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeEstimated)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeFirstFlatAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeFirstTargetMax)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeFirstTargetMin)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeMaximum)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeSubsequentFlatAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeSubsequentTargetMax)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideFeeSubsequentTargetMin)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideRetainerHoldAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideRetainerMinimum)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(OverrideRetainerTarget)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RateGroupId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralContactId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralSourceId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralSourceName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralUser)) * -1521134295 + EqualityComparer<ImmutableList<CaseFileStaffJson>>.Default.GetHashCode(Staff)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Status)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(TrustAdminFeeProcessed)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(TrustHoldDate);
        }

        /// <inheritdoc/>
        public virtual bool Equals(CaseFileJson? other)
        {
            // A reference match returns true without comparing any members. Otherwise base.Equals
            // must succeed first. The member comparisons below dereference other, so they rely on
            // base.Equals returning false for null and short-circuiting the chain. Members are
            // then compared with their type's default comparer in declaration order, and the first
            // mismatch ends the evaluation. The two lists and ElectronicBillingInfoData compare
            // through their own Equals, which for ImmutableList means by reference.
            return
                (object)this == other || (
                base.Equals(other) && 
                EqualityComparer<string>.Default.Equals(ActivityStatus, other.ActivityStatus) && 
                EqualityComparer<string>.Default.Equals(AreaOfLawId, other.AreaOfLawId) && 
                EqualityComparer<string>.Default.Equals(BillingAddressContact, other.BillingAddressContact) && 
                EqualityComparer<CaseFileBillingCarbonJson>.Default.Equals(BillingCarbon, other.BillingCarbon) && 
                EqualityComparer<bool>.Default.Equals(BillingInProgress, other.BillingInProgress) && 
                EqualityComparer<string>.Default.Equals(CasefileLocation, other.CasefileLocation) && 
                EqualityComparer<string>.Default.Equals(CasefileNumber, other.CasefileNumber) && 
                EqualityComparer<ImmutableList<CasefileSplitBillJson>>.Default.Equals(CasefileSplitBills, other.CasefileSplitBills) && 
                EqualityComparer<long>.Default.Equals(CloseDate, other.CloseDate) && 
                EqualityComparer<string>.Default.Equals(ClosedCasefileNumber, other.ClosedCasefileNumber) && 
                EqualityComparer<string>.Default.Equals(ContactId, other.ContactId) && 
                EqualityComparer<string>.Default.Equals(CourtId, other.CourtId) && 
                EqualityComparer<string>.Default.Equals(CourtJurisdiction, other.CourtJurisdiction) && 
                EqualityComparer<long>.Default.Equals(CreditHoldDate, other.CreditHoldDate) && 
                EqualityComparer<string>.Default.Equals(CrossReference, other.CrossReference) && 
                EqualityComparer<string>.Default.Equals(DefaultBillingSettingsId, other.DefaultBillingSettingsId) && 
                EqualityComparer<string>.Default.Equals(DefaultCasefileSettingsId, other.DefaultCasefileSettingsId) && 
                EqualityComparer<string>.Default.Equals(DefaultInterestSettingsId, other.DefaultInterestSettingsId) && 
                EqualityComparer<string>.Default.Equals(DefaultTaskId, other.DefaultTaskId) && 
                EqualityComparer<string>.Default.Equals(DefaultTaxSettingsId, other.DefaultTaxSettingsId) && 
                EqualityComparer<string>.Default.Equals(Description, other.Description) && 
                EqualityComparer<object>.Default.Equals(ElectronicBillingInfoData, other.ElectronicBillingInfoData) && 
                EqualityComparer<string>.Default.Equals(ElectronicBillingInfoFormat, other.ElectronicBillingInfoFormat) && 
                EqualityComparer<string>.Default.Equals(ExternalId, other.ExternalId) && 
                EqualityComparer<long>.Default.Equals(InactiveDate, other.InactiveDate) && 
                EqualityComparer<string>.Default.Equals(Judge, other.Judge) && 
                EqualityComparer<decimal>.Default.Equals(MarkupAsPercent, other.MarkupAsPercent) && 
                EqualityComparer<DateTime>.Default.Equals(ModifiedUTC, other.ModifiedUTC) && 
                EqualityComparer<bool>.Default.Equals(NetDocumentsIgnore, other.NetDocumentsIgnore) && 
                EqualityComparer<string>.Default.Equals(NetDocumentsUrl, other.NetDocumentsUrl) && 
                EqualityComparer<long>.Default.Equals(OpenDate, other.OpenDate) && 
                EqualityComparer<decimal>.Default.Equals(OverrideChargesEstimated, other.OverrideChargesEstimated) && 
                EqualityComparer<decimal>.Default.Equals(OverrideContingencyPercent, other.OverrideContingencyPercent) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbEstimated, other.OverrideDisbEstimated) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbFirstFlatAmount, other.OverrideDisbFirstFlatAmount) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbFirstTargetMax, other.OverrideDisbFirstTargetMax) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbFirstTargetMin, other.OverrideDisbFirstTargetMin) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbMaximum, other.OverrideDisbMaximum) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbSubsequentFlatAmount, other.OverrideDisbSubsequentFlatAmount) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbSubsequentTargetMax, other.OverrideDisbSubsequentTargetMax) && 
                EqualityComparer<decimal>.Default.Equals(OverrideDisbSubsequentTargetMin, other.OverrideDisbSubsequentTargetMin) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeEstimated, other.OverrideFeeEstimated) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeFirstFlatAmount, other.OverrideFeeFirstFlatAmount) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeFirstTargetMax, other.OverrideFeeFirstTargetMax) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeFirstTargetMin, other.OverrideFeeFirstTargetMin) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeMaximum, other.OverrideFeeMaximum) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeSubsequentFlatAmount, other.OverrideFeeSubsequentFlatAmount) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeSubsequentTargetMax, other.OverrideFeeSubsequentTargetMax) && 
                EqualityComparer<decimal>.Default.Equals(OverrideFeeSubsequentTargetMin, other.OverrideFeeSubsequentTargetMin) && 
                EqualityComparer<decimal>.Default.Equals(OverrideRetainerHoldAmount, other.OverrideRetainerHoldAmount) && 
                EqualityComparer<decimal>.Default.Equals(OverrideRetainerMinimum, other.OverrideRetainerMinimum) && 
                EqualityComparer<decimal>.Default.Equals(OverrideRetainerTarget, other.OverrideRetainerTarget) && 
                EqualityComparer<string>.Default.Equals(RateGroupId, other.RateGroupId) && 
                EqualityComparer<string>.Default.Equals(ReferralContactId, other.ReferralContactId) && 
                EqualityComparer<string>.Default.Equals(ReferralSourceId, other.ReferralSourceId) && 
                EqualityComparer<string>.Default.Equals(ReferralSourceName, other.ReferralSourceName) && 
                EqualityComparer<string>.Default.Equals(ReferralUser, other.ReferralUser) && 
                EqualityComparer<ImmutableList<CaseFileStaffJson>>.Default.Equals(Staff, other.Staff) && 
                EqualityComparer<long>.Default.Equals(Status, other.Status) && 
                EqualityComparer<bool>.Default.Equals(TrustAdminFeeProcessed, other.TrustAdminFeeProcessed) && 
                EqualityComparer<long>.Default.Equals(TrustHoldDate, other.TrustHoldDate));
        }
        #endregion

        #region Copy Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseFileJson"/> class.
        /// </summary>
        /// <param name="original">The original.</param>
        protected CaseFileJson(CaseFileJson original)
            : 
            base(original)
        {
            // base(original) has already copied the base members, and each member of this record
            // is then assigned straight from the original. A `with` expression runs this
            // constructor and then applies its own init assignments on top, so a property left out
            // here would come back null, zero or false in every copy.
            ActivityStatus = original.ActivityStatus;
            AreaOfLawId = original.AreaOfLawId;
            BillingAddressContact = original.BillingAddressContact;
            // BillingCarbon is assigned as is rather than rebuilt. If that type is a reference
            // type, the copy and the original share one instance.
            BillingCarbon = original.BillingCarbon;
            BillingInProgress = original.BillingInProgress;
            CasefileLocation = original.CasefileLocation;
            CasefileNumber = original.CasefileNumber;
            // The list reference is shared with the original, which is harmless because the list
            // cannot change. It also keeps a `with` copy equal to its source: ImmutableList does
            // not override Equals, so Equals and GetHashCode compare these lists by reference, and
            // two records holding separately built lists with the same split bills are not equal.
            CasefileSplitBills = original.CasefileSplitBills;
            CloseDate = original.CloseDate;
            ClosedCasefileNumber = original.ClosedCasefileNumber;
            ContactId = original.ContactId;
            CourtId = original.CourtId;
            CourtJurisdiction = original.CourtJurisdiction;
            CreditHoldDate = original.CreditHoldDate;
            CrossReference = original.CrossReference;
            DefaultBillingSettingsId = original.DefaultBillingSettingsId;
            DefaultCasefileSettingsId = original.DefaultCasefileSettingsId;
            DefaultInterestSettingsId = original.DefaultInterestSettingsId;
            DefaultTaskId = original.DefaultTaskId;
            DefaultTaxSettingsId = original.DefaultTaxSettingsId;
            Description = original.Description;
            // The copy shares the same object with the original. Because the member is typed
            // object, any mutable value stored in it is visible through both records.
            ElectronicBillingInfoData = original.ElectronicBillingInfoData;
            ElectronicBillingInfoFormat = original.ElectronicBillingInfoFormat;
            ExternalId = original.ExternalId;
            InactiveDate = original.InactiveDate;
            Judge = original.Judge;
            MarkupAsPercent = original.MarkupAsPercent;
            // DateTime is copied as a whole value, so the copy keeps the original's Kind as well
            // as its ticks.
            ModifiedUTC = original.ModifiedUTC;
            NetDocumentsIgnore = original.NetDocumentsIgnore;
            NetDocumentsUrl = original.NetDocumentsUrl;
            OpenDate = original.OpenDate;
            OverrideChargesEstimated = original.OverrideChargesEstimated;
            OverrideContingencyPercent = original.OverrideContingencyPercent;
            OverrideDisbEstimated = original.OverrideDisbEstimated;
            OverrideDisbFirstFlatAmount = original.OverrideDisbFirstFlatAmount;
            OverrideDisbFirstTargetMax = original.OverrideDisbFirstTargetMax;
            OverrideDisbFirstTargetMin = original.OverrideDisbFirstTargetMin;
            OverrideDisbMaximum = original.OverrideDisbMaximum;
            OverrideDisbSubsequentFlatAmount = original.OverrideDisbSubsequentFlatAmount;
            OverrideDisbSubsequentTargetMax = original.OverrideDisbSubsequentTargetMax;
            OverrideDisbSubsequentTargetMin = original.OverrideDisbSubsequentTargetMin;
            OverrideFeeEstimated = original.OverrideFeeEstimated;
            OverrideFeeFirstFlatAmount = original.OverrideFeeFirstFlatAmount;
            OverrideFeeFirstTargetMax = original.OverrideFeeFirstTargetMax;
            OverrideFeeFirstTargetMin = original.OverrideFeeFirstTargetMin;
            OverrideFeeMaximum = original.OverrideFeeMaximum;
            OverrideFeeSubsequentFlatAmount = original.OverrideFeeSubsequentFlatAmount;
            OverrideFeeSubsequentTargetMax = original.OverrideFeeSubsequentTargetMax;
            OverrideFeeSubsequentTargetMin = original.OverrideFeeSubsequentTargetMin;
            OverrideRetainerHoldAmount = original.OverrideRetainerHoldAmount;
            OverrideRetainerMinimum = original.OverrideRetainerMinimum;
            OverrideRetainerTarget = original.OverrideRetainerTarget;
            RateGroupId = original.RateGroupId;
            ReferralContactId = original.ReferralContactId;
            ReferralSourceId = original.ReferralSourceId;
            ReferralSourceName = original.ReferralSourceName;
            ReferralUser = original.ReferralUser;
            // Staff shares the original's immutable list instance, so a copy stays equal to its
            // source under the reference-based list comparison, as with CasefileSplitBills.
            Staff = original.Staff;
            Status = original.Status;
            TrustAdminFeeProcessed = original.TrustAdminFeeProcessed;
            // This is the last member assignment. A property added to the record needs a matching
            // line here and in Equals, GetHashCode and PrintMembers, or copies, comparisons and
            // printed text will disagree about that member.
            TrustHoldDate = original.TrustHoldDate;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseFileJson" /> class.
        /// </summary>
        public CaseFileJson()
            : base()
        {
            // Every string starts as empty text rather than null, so a freshly built record prints
            // and compares empty strings. The members not set here keep their type defaults: the
            // longs and decimals are zero, the booleans false and ModifiedUTC default(DateTime).
            ActivityStatus = string.Empty; // string
            AreaOfLawId = string.Empty; // string
            BillingAddressContact = string.Empty; // string
            // Each default-constructed record gets its own new BillingCarbon, so whether two fresh
            // records are equal on this member depends on how CaseFileBillingCarbonJson compares
            // itself.
            BillingCarbon = new CaseFileBillingCarbonJson(); // CaseFileBillingCarbon
            CasefileLocation = string.Empty; // string
            CasefileNumber = string.Empty; // string
            // ImmutableList.Create with no items returns the shared ImmutableList<T>.Empty
            // instance, so all default-constructed records hold the very same empty list and
            // compare equal on this member even though list equality is by reference.
            CasefileSplitBills = ImmutableList.Create<CasefileSplitBillJson>(); // [CasefileSplitBill]
            ClosedCasefileNumber = string.Empty; // string
            ContactId = string.Empty; // string
            CourtId = string.Empty; // string
            CourtJurisdiction = string.Empty; // string
            CrossReference = string.Empty; // string
            DefaultBillingSettingsId = string.Empty; // string
            DefaultCasefileSettingsId = string.Empty; // string
            DefaultInterestSettingsId = string.Empty; // string
            DefaultTaskId = string.Empty; // string
            DefaultTaxSettingsId = string.Empty; // string
            Description = string.Empty; // string
            // Although the member is typed object, it starts as an empty string. Equals therefore
            // compares it with string equality until another value is set, and an unset record
            // prints nothing for it.
            ElectronicBillingInfoData = string.Empty; // object
            ElectronicBillingInfoFormat = string.Empty; // string
            ExternalId = string.Empty; // string
            Judge = string.Empty; // string
            NetDocumentsUrl = string.Empty; // string
            RateGroupId = string.Empty; // string
            ReferralContactId = string.Empty; // string
            ReferralSourceId = string.Empty; // string
            ReferralSourceName = string.Empty; // string
            ReferralUser = string.Empty; // string
            // Staff likewise starts as the shared empty instance for its element type, so a new
            // record holds a non-null, empty staff list unless an initializer replaces it.
            Staff = ImmutableList.Create<CaseFileStaffJson>(); // [CaseFileStaff]
        }
        #endregion
    }
}
