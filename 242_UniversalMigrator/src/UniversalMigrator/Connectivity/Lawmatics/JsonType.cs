using System;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Record kinds in an export. Members are numbered by position, so adding one mid-list shifts
    /// every later value; add new kinds at the end.
    /// </summary>
    public enum JsonType
    {
        Unknown,

        /// <summary>
        /// Things the user does - eg. call or meeting
        /// </summary>
        Activity_Type,

        Address,

        /// <summary>
        /// Doesn't have a bearing on us - they explain how billing was categorized
        /// </summary>
        Billing_Expense_Type,

        /// <summary>
        /// Campaign a contact was in
        /// </summary>
        Campaign,

        /// <summary>
        /// Person (regardless of stage) involved in the Matters table
        /// </summary>
        Client,

        Collection,

        /// <summary>
        /// Person involved in non-matters
        /// </summary>
        Contact,

        /// <summary>
        /// Organization (regardless of stage) involved in the Company table
        /// </summary>
        Company,

        /// <summary>
        /// Things like Corporation, LLC
        /// </summary>
        Custom_Contact_Type,

        Custom_Field,

        Custom_Form,

        Document,

        Email_Address,

        Event,

        Event_Type,

        Expense,

        File,

        File_Request,

        Firm,

        Location,

        /// <summary>
        /// Folder that contains Matter
        /// </summary>
        Folder,

        /// <summary>
        /// Types of communications with a client - eg. email, in_person
        /// </summary>
        Interaction,

        Invoice,

        Note,

        Phone_Number,

        /// <summary>
        /// Type of Matter - eg. Estate, Bankruptcy
        /// </summary>
        Pipeline,

        Primary_Contact,

        /// <summary>
        /// Legacy
        /// </summary>
        Prospect,

        /// <summary>
        /// Moved from applying to a Prospect to applying to a Client
        /// Specifically relevant for Practice Area
        /// </summary>
        Prospect_Sub_Status,

        /// <summary>
        /// PracticeArea and Practice_Area are separate members with different names, so neither can
        /// be dropped as a duplicate of the other.
        /// </summary>
        PracticeArea,

        Practice_Area,

        Relationship,

        Relationship_Type,

        Ring_Central_Call,

        Source,

        Stage,

        Sub_Status,

        Tag,

        Task,

        Time_Entry,

        /// <summary>
        /// Salespeople / staff
        /// </summary>
        User,

        /// <summary>
        /// Referencing this member gives a compiler warning, but it can still be read from data.
        /// </summary>
        [Obsolete("This is likely an error")]
        Created_By,

        // Types that the agents name and the list above lacks: the plural parent types of
        // addresses, people, matters and leads, the paperwork and custom-field parents of contacts,
        // leads, users and matter stages, a missing type and the built-in field owners.
        Contacts,
        Companies,
        Person,
        Matter,
        Lead,
        ContactPaperwork,
        ContactCustom_Fields,
        LeadsPaperwork,
        Leads_Custom_Fields,
        Users_Custom_Fields,
        Matter_StagesPaperwork,
        Null,
        StaticContactCompany,
        StaticContactPerson,
        StaticMatter,
        StaticMatterPracticeArea,
        StaticPracticeArea,
        // Types that the import names, in the service's spelling, and the list above lacks: the
        // matters a document folder belongs to and a matter type.
        matters,
        matter_type,
    }
}
