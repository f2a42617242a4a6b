/*
 * Immutable records hold a contact's metadata in JSON form. A top-level record carries text
 * fields, flags and nested records for addresses, employment, immigration and other sections, and
 * a phone-number record fills its PhoneNums list. The init accessors mean values are set only
 * while an object is created, and changed copies come from with-expressions.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

#nullable disable
namespace UniversalMigrator.Connectivity.LollyLaw
{
    /// <summary>
    /// With the $$ raw string, single braces stay literal, so the debugger reads {Id}, {Notes} and
    /// the rest as expressions to evaluate on the instance rather than as compile-time
    /// interpolation holes.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay(
        $$"""
        ContactJsonMetaData  { Id = {Id}, Version = {Version}, Notes = {Notes}, Ssn = {Ssn}, TwitterLink = {TwitterLink}, Fax = {Fax}, FbLink = {FbLink}, Website = {Website}, Emails = {Emails}, PhoneNums = {PhoneNums}, PrimaryAddress = {PrimaryAddress}, MailingAddress = {MailingAddress}, SameAddress = {SameAddress}, EmergencyContactName = {EmergencyContactName}, EmergencyPhone = {EmergencyPhone}, EmergencyRelationship = {EmergencyRelationship}, Biometrics = {Biometrics}, Cms = {Cms}, CompanyInfo = {CompanyInfo}, Contract = {Contract}, CurrentEmployment = {CurrentEmployment}, CurrentEmploymentOutsideUs = {CurrentEmploymentOutsideUs}, Dependents = {Dependents}, FinancialInfo = {FinancialInfo}, ForeignAddress = {ForeignAddress}, Immigration = {Immigration}, LastEmployment = {LastEmployment}, LastEmploymentOutsideUs = {LastEmploymentOutsideUs}, Marriage = {Marriage}, MiscInfo = {MiscInfo}, PostPermanent = {PostPermanent},  }
        """
        )]
    public record ContactJsonMetaData // Json Serializable Classes
        : JsonBase<long>
    {
        public string? Notes { get; init; }

        public string? Ssn { get; init; }

        public string? TwitterLink { get; init; }

        public string? Fax { get; init; }

        public string? FbLink { get; init; }

        public string? Website { get; init; }

        /// <summary>
        /// ImmutableArray is a struct, so the ? makes this Nullable&lt;ImmutableArray&lt;T&gt;&gt;.
        /// A missing list (null) can then be told apart from an empty one, and callers must check
        /// HasValue before enumerating.
        /// </summary>
        public ImmutableArray<ContactJsonMetaDataEmail>? Emails { get; init; }

        public ImmutableArray<ContactJsonMetaDataPhoneNum>? PhoneNums { get; init; }

        /// <summary>
        /// Primary and mailing addresses share one record type, and SameAddress below flags when
        /// they match.
        /// </summary>
        public ContactJsonMetaDataPostalAddress? PrimaryAddress { get; init; }

        public ContactJsonMetaDataPostalAddress? MailingAddress { get; init; }

        /// <summary>
        /// Being a non-nullable bool, this reads false whenever the value is absent rather than
        /// null.
        /// </summary>
        public bool SameAddress { get; init; }

        public string? EmergencyContactName { get; init; }

        public string? EmergencyPhone { get; init; }

        public string? EmergencyRelationship { get; init; }

        public ContactJsonMetaDataBiometrics? Biometrics { get; init; }

        public ContactJsonMetaDataCms? Cms { get; init; }

        public ContactJsonMetaDataCompanyInfo? CompanyInfo { get; init; }

        public ContactJsonMetaDataContract? Contract { get; init; }

        public ContactJsonMetaDataCurrentEmployment? CurrentEmployment { get; init; }

        public ContactJsonMetaDataCurrentEmploymentOutsideUs? CurrentEmploymentOutsideUs { get; init; }

        public ContactJsonMetaDataDependents? Dependents { get; init; }

        public ContactJsonMetaDataFinancialInfo? FinancialInfo { get; init; }

        public ContactJsonMetaDataForeignAddress? ForeignAddress { get; init; }

        public ContactJsonMetaDataImmigration? Immigration { get; init; }

        public ContactJsonMetaDataLastEmployment? LastEmployment { get; init; }

        public ContactJsonMetaDataLastEmploymentOutsideUs? LastEmploymentOutsideUs { get; init; }

        public ContactJsonMetaDataMarriage? Marriage { get; init; }

        public ContactJsonMetaDataMiscInfo? MiscInfo { get; init; }

        public ContactJsonMetaDataPostPermanent? PostPermanent { get; init; }
    }

    [System.Diagnostics.DebuggerDisplay(
    $$"""
        ContactJsonMetaDataPhoneNum  { DialingCode = {DialingCode}, Number = {Number}, Ext = {Ext}, Description = {Description}, Primary = {Primary}, Type = {Type},  }
        """
    )]
    public record ContactJsonMetaDataPhoneNum // Json Serializable Classes
        : JsonRecord
    {
        public string? DialingCode { get; init; }

        public string? Number { get; init; }

        public string? Ext { get; init; }

        public string? Description { get; init; }

        public bool Primary { get; init; }

        public string? Type { get; init; }
        #region Debugger Display
        /// <summary>
        /// Extends the base builder's output by adding Type, Number and Description to its Type,
        /// Data and Postfix sections. The base call runs first, so its content comes before these
        /// values in each section.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Number)
            .Postfix.Add(Description);
        #endregion // Debugger Display
    }
}
