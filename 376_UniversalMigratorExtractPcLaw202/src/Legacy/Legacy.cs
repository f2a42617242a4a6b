/*
 * Declares the numeric code sets for legacy records: activity template flags, custom field kinds,
 * diary entry kinds, matter user and contact roles, record status and user ranks. Each enum maps 0
 * to Unknown, so a zero or default value reads as Unknown, and casting an unlisted number yields
 * an unnamed value rather than an error.
 */
using System;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
    internal enum ActivityTemplateFlag
    {
        Unknown = 0,
        Summarize = 1,
        SummarizeIfNoExtraText = 2,
        TimeActivityTemplate = 3,
        ExpenseActivityTemplate = 4,
        Unknown_2 = 5
    }
    /// <summary>
    /// Public, unlike the other enums here; its values run without gaps from 0 to 38.
    /// </summary>
    public enum CustomFieldDefinitionType
    {
        Unknown = 0,
        Text = 1,
        Client_All = 2,
        Lawyer_All = 3,
        Matter_All = 4,
        Vendor_All = 5,
        Amount = 6,
        FromArGrace = 7,
        BillingFrequency = 8,
        Choice = 9,
        Client = 10,
        Contact = 11,
        Date = 12,
        Department = 13,
        Template_Email = 14,
        Explanation = 15,
        ExplanationCode = 16,
        Account_GeneralLedger = 17,
        Account_GeneralTrust = 18,
        Lawyer = 19,
        Lawyer_Name = 20,
        Client_Major = 21,
        Matter = 22,
        Bill_Matter = 23,
        Contact_List = 24,
        Template_PastDue = 25,
        Percent = 26,
        Prefix = 27,
        QuotedType_Mb = 28,
        Radio = 29,
        Rate = 30,
        ReferralSource = 31,
        TaskCode = 32,
        TaxCategory = 33,
        PracticeArea = 34,
        UserName = 35,
        Value = 36,
        Vendor = 37,
        Boolean = 38
    }
    internal enum DiaryType
    {
        Unknown = 0,
        Event = 1,
        PhoneCall = 2,
        Note = 3,
        /// <summary>
        /// The numbered Unknown names don't match their values; for example, Unknown1 is 4 and
        /// Unknown8 is 9.
        /// </summary>
        Unknown1 = 4,
        Unknown3 = 5,
        Unknown4 = 6,
        Unknown5 = 7,
        Unknown7 = 8,
        Unknown8 = 9,
        PhoneMessage = 10
    }
    internal enum MatterAssociatedUserType
    {
        Unknown = 0,
        Originator = 1,
        FeeEarner = 2
    }
    internal enum MatterParticipatingContactRoleStatus
    {
        Unknown = 0,
        Active = 1,
        Deleted = 2
    }
    internal enum MatterParticipatingContactType
    {
        Unknown = 0,
        Unknown1 = 1,
        Unknown2 = 2,
        /// <summary>
        /// Here Unknown4 is 3 and Unknown8 is 4, so go by the assigned number, not the suffix.
        /// </summary>
        Unknown4 = 3,
        Unknown8 = 4,
        RelatedContact = 5
    }
    internal enum RecordStatus
    {
        Unknown = 0,
        Active = 1,
        Archived = 2,
        /// <summary>
        /// Deleted is 3 here but 2 in MatterParticipatingContactRoleStatus, so a raw value can't be
        /// cast between the two.
        /// </summary>
        Deleted = 3
    }
    internal enum UserType
    {
        Unknown = 0,
        SeniorPartner = 1,
        Partner = 2,
        JuniorPartner = 3,
        Associate = 4,
        Paralegal = 5,
        TimeKeeper = 6,
        LawClerk = 7,
        Student = 8
    }
}
