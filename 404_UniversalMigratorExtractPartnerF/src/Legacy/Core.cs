/*
 * Declares enumerations for legacy data: priorities, email roles, lookup tables and their data
 * types, time entry categories and types, and user status. Each begins with Unknown, which is
 * value zero and so the default for an unset field.
 */
using System;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
    internal enum CommunicationPriority
    {
        Unknown,
        Low,
        Normal,
        High
    }

    internal enum EmailerType
    {
        Unknown,
        From,
        To,
        Cc,
        Bcc
    }

    internal enum LookkupDataType
    {
        Unknown,
        Int,
        String
    }

    /// <summary>
    /// Members take consecutive integers from zero in declaration order, so inserting one renumbers
    /// every member after it.
    /// </summary>
    internal enum LookupName
    {
        Unknown,
        LegalHelpChargeType,
        CivilChargeType,
        FeeTypes,
        MaritalStatus,
        TelephoneTypes,
        AgeCodes,
        EntityType,
        FeeEarnerGradesLSC,
        ChequePrintingOption,
        FundingTypes,
        Gender,
        WebPublishMatterStatus,
        WebPublishEntityStatus,
        AddressTypes,
        EmailTypes,
        VatRateMappedId,
        ClientStatus,
        DefaultUtbmsBudgetLevels
    }

    internal enum TimeEntryCategoryType
    {
        Unknown,
        Unknown_C,
        Unknown_N
    }

    internal enum TimeEntryType
    {
        Unknown,
        Time,
        Bill,
        WriteOff,
        AutoTime
    }

    internal enum UserStatus
    {
        Unknown,
        Active,
        Left,
        ExtendedLeave,
        Disabled
    }
}
