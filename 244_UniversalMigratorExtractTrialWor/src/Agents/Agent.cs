/*
 * Base class for the TrialWorks extractor agents. Each agent streams its TData records from the
 * legacy database and turns legacy keys into ids by passing a per-source prefix, each ending in
 * '@', and the key to PrefixId from the statically imported Frame. The public Id_ helpers build
 * those ids for one source each and can be called without an agent instance. The Prefixes table
 * and GetPrefix find the same prefixes by legacy record type. ParseLink and AllValidOrBlank are
 * shared helpers for document paths and parent links.
 */
using static UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Must be set when the agent is created. It is the single source of every item the agent
    /// yields, and subclasses can read it but outside code cannot.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }
    /// <summary>
    /// Required at creation and readable by subclasses. Nothing in this base class reads it.
    /// </summary>
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    /// <summary>
    /// Each item comes straight from LegacyDb.ListAsync for TData, which picks the legacy record
    /// type to read, and the token is passed on so a cancelled run stops the stream.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        => LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// Names of custom field definition packets shared by subclasses. They are static, so every
    /// agent type sees the same strings.
    /// </summary>
    protected static string CustomFieldDefinitionPacketNames_Referral1 { get; } = "Referral 1";
    protected static string CustomFieldDefinitionPacketNames_Referral2 { get; } = "Referral 2";
    protected static string CustomFieldDefinitionPacketNames_Referral3 { get; } = "Referral 3";
    protected static string CustomFieldDefinitionPacketNames_Referral_Secondary { get; } = "Referral-Secondary";

    /// <summary>
    /// Each source table or sub-source has its own prefix. Two prefixes that were equal would make
    /// the ids from those sources share one prefix. Only some prefixes have an Id_ helper; the
    /// Documents_ ones other than Mail are reached only through Prefixes.
    /// </summary>
    private static string Prefix_ContactCategory_AdverseParty { get; } = "contacts_cat_adv@";
    private static string Prefix_ContactCategory_Contacts { get; } = "contacts_cat_con@";
    private static string Prefix_Contact_Clients { get; } = "contacts_cli@";
    private static string Prefix_Contact_Contacts { get; } = "contacts_con@";
    private static string Prefix_Contact_AdverseParty { get; } = "contacts_adv@";
    private static string Prefix_Contact_OtherAtty { get; } = "contacts_oth@";
    private static string Prefix_Matter_CaseTable { get; } = "matters_case@";
    private static string Prefix_Matter_Intake { get; } = "matters_intake@";
    private static string Prefix_MatterCustomFieldValue_Style { get; } = "cfdata_style@";
    private static string Prefix_MatterCustomFieldValue_Sol { get; } = "cfdata_sol@";
    private static string Prefix_MatterCustomFieldValue_CaseMarketing { get; } = "cfdata_case_marketing@";
    private static string Prefix_MatterStage_CaseStatusTypes { get; } = "matter_state_ct@";
    private static string Prefix_MatterParticipatingContact_CaseContact { get; } = "matter_participating_cases@";
    private static string Prefix_MatterParticipatingContact_ContactType { get; } = "matter_participating_ct@";
    private static string Prefix_TaskEntry_Docket { get; } = "tasks_docket@";
    private static string Prefix_MatterNote_Note { get; } = "matter_notes@";
    private static string Prefix_TaskEntryAssignedToUser_DocketAssignedTo { get; } = "tasks_assigned@";
    private static string Prefix_User_UserNameTable { get; } = "users_names@";
    private static string Prefix_Documents_Ancillary { get; } = "documents_ancillary@";
    private static string Prefix_Documents_Appeals { get; } = "documents_appeals@";
    private static string Prefix_Documents_ContactDocuments { get; } = "documents_contact@";
    private static string Prefix_Documents_Correspondence { get; } = "documents_correspondence@";
    private static string Prefix_Documents_Damages { get; } = "documents_damages@";
    private static string Prefix_Documents_DemandSubTable { get; } = "documents_demands@";
    private static string Prefix_Documents_Depo { get; } = "documents_depositions@";
    private static string Prefix_Documents_Discovery { get; } = "documents_discovery@";
    private static string Prefix_Documents_DiscTable { get; } = "documents_discs@";
    private static string Prefix_Documents_Expense { get; } = "documents_expense@";
    private static string Prefix_Documents_Hearings { get; } = "documents_hearings@";
    private static string Prefix_Documents_Insurance { get; } = "documents_insurance@";
    private static string Prefix_Documents_Intake { get; } = "matters_intake@";
    private static string Prefix_Documents_Liens { get; } = "documents_lien_subro@";
    private static string Prefix_Documents_Mail { get; } = "documents_mail@";
    private static string Prefix_Documents_Medical { get; } = "documents_medicals@";
    private static string Prefix_Documents_Memo { get; } = "documents_memo@";
    private static string Prefix_Documents_Pleadings { get; } = "documents_pleadings@";
    private static string Prefix_Documents_Research { get; } = "documents_research@";
    private static string Prefix_Documents_Subpoena { get; } = "documents_subpeona_service@";
    private static string Prefix_Documents_TrialMaterial { get; } = "documents_trial_exhibits@";
    private static string Prefix_Documents_WitnessInterview { get; } = "documents_witness@";
    private static string Prefix_Activity_Time { get; } = "activity_time@";
    private static string Prefix_Activity_Expense { get; } = "activity_expenses@";

    /// <summary>
    /// These two helpers and Id_MatterStage_CaseStatusTypes take string keys. The others take long?
    /// keys and pass a null straight on to PrefixId.
    /// </summary>
    public static string Id_ContactCategory_AdverseParty(string Id)
        => PrefixId(Prefix_ContactCategory_AdverseParty, Id);

    public static string Id_ContactCategory_Contacts(string Id)
        => PrefixId(Prefix_ContactCategory_Contacts, Id);

    /// <summary>
    /// Each Id_ helper pairs one fixed prefix with the key. For example, Id_Contact_Clients and
    /// Id_Contact_Contacts given the same number 7 still use different prefixes, "contacts_cli@"
    /// and "contacts_con@".
    /// </summary>
    public static string Id_Activity_Time(long? Id)
        => PrefixId(Prefix_Activity_Time, Id);

    public static string Id_Activity_Expense(long? Id)
        => PrefixId(Prefix_Activity_Expense, Id);

    public static string Id_User_UserNameTable(long? Id)
        => PrefixId(Prefix_User_UserNameTable, Id);

    public static string Id_MatterStage_CaseStatusTypes(string Id)
        => PrefixId(Prefix_MatterStage_CaseStatusTypes, Id);

    public static string Id_Contact_Clients(long? Id)
        => PrefixId(Prefix_Contact_Clients, Id);

    public static string Id_Contact_Contacts(long? Id)
        => PrefixId(Prefix_Contact_Contacts, Id);

    public static string Id_Contact_AdverseParty(long? Id)
        => PrefixId(Prefix_Contact_AdverseParty, Id);

    public static string Id_Contact_OtherAtty(long? Id)
        => PrefixId(Prefix_Contact_OtherAtty, Id);

    public static string Id_Matter_CaseTable(long? Id)
        => PrefixId(Prefix_Matter_CaseTable, Id);

    public static string Id_Matter_Intake(long? Id)
        => PrefixId(Prefix_Matter_Intake, Id);

    public static string Id_MatterCustomFieldValue_Style(long? Id)
        => PrefixId(Prefix_MatterCustomFieldValue_Style, Id);

    public static string Id_MatterCustomFieldValue_Sol(long? Id)
        => PrefixId(Prefix_MatterCustomFieldValue_Sol, Id);

    public static string Id_MatterCustomFieldValue_CaseMarketing(long? Id)
        => PrefixId(Prefix_MatterCustomFieldValue_CaseMarketing, Id);

    public static string Id_MatterParticipatingContact_CaseContact(long? Id)
        => PrefixId(Prefix_MatterParticipatingContact_CaseContact, Id);

    public static string Id_MatterParticipatingContact_ContactType(long? Id)
        => PrefixId(Prefix_MatterParticipatingContact_ContactType, Id);

    public static string Id_TaskEntry_Docket(long? Id)
        => PrefixId(Prefix_TaskEntry_Docket, Id);

    public static string Id_MatterNote_Note(long? Id)
        => PrefixId(Prefix_MatterNote_Note, Id);

    /// <summary>
    /// This helper uses the same prefix that Prefixes holds for Legacy.Documents_Mail, so an id
    /// built from it and one built from GetPrefix for that type start the same way.
    /// </summary>
    public static string Id_Documents_Mail(long? Id)
        => PrefixId(Prefix_Documents_Mail, Id);

    /// <summary>
    /// The "OFFICE@" prefix is written inline and is absent from Prefixes, so GetPrefix never
    /// returns it.
    /// </summary>
    protected static string GetOfficeId(string Id)
        => PrefixId("OFFICE@", Id);

    /// <summary>
    /// Built once per closed generic Agent type, since it is a static of a generic class, and then
    /// frozen. The indexer initializer keeps the last value if a key is repeated instead of
    /// throwing. Any type listed here must be a Legacy record type that GetPrefix is asked about.
    /// </summary>
    protected static ImmutableDictionary<Type, string> Prefixes { get; } = new Dictionary<Type, string>
    {
        [typeof(Legacy.Documents_Ancillary)] = Prefix_Documents_Ancillary,
        [typeof(Legacy.Documents_Appeals)] = Prefix_Documents_Appeals,
        [typeof(Legacy.Documents_ContactDocuments)] = Prefix_Documents_ContactDocuments,
        [typeof(Legacy.Documents_Correspondence)] = Prefix_Documents_Correspondence,
        [typeof(Legacy.Documents_Damages)] = Prefix_Documents_Damages,
        [typeof(Legacy.Documents_DemandSubTable)] = Prefix_Documents_DemandSubTable,
        [typeof(Legacy.Documents_Depo)] = Prefix_Documents_Depo,
        [typeof(Legacy.Documents_Discovery)] = Prefix_Documents_Discovery,
        [typeof(Legacy.Documents_DiscTable)] = Prefix_Documents_DiscTable,
        [typeof(Legacy.Documents_Expense)] = Prefix_Documents_Expense,
        [typeof(Legacy.Documents_Hearings)] = Prefix_Documents_Hearings,
        [typeof(Legacy.Documents_Insurance)] = Prefix_Documents_Insurance,
        [typeof(Legacy.Documents_Intake)] = Prefix_Documents_Intake,
        [typeof(Legacy.Documents_Liens)] = Prefix_Documents_Liens,
        [typeof(Legacy.Documents_Mail)] = Prefix_Documents_Mail,
        [typeof(Legacy.Documents_Medical)] = Prefix_Documents_Medical,
        [typeof(Legacy.Documents_Memo)] = Prefix_Documents_Memo,
        [typeof(Legacy.Documents_Pleadings)] = Prefix_Documents_Pleadings,
        [typeof(Legacy.Documents_Research)] = Prefix_Documents_Research,
        [typeof(Legacy.Documents_Subpoena)] = Prefix_Documents_Subpoena,
        [typeof(Legacy.Documents_TrialMaterial)] = Prefix_Documents_TrialMaterial,
        [typeof(Legacy.Documents_WitnessInterview)] = Prefix_Documents_WitnessInterview,
        [typeof(Legacy.Contact_AdverseParty)] = Prefix_Contact_AdverseParty,
        [typeof(Legacy.Contact_Contacts)] = Prefix_Contact_Contacts,
        [typeof(Legacy.Matter_CaseTable)] = Prefix_Matter_CaseTable,
        [typeof(Legacy.Matter_Intake)] = Prefix_Matter_Intake,
        [typeof(Legacy.MatterNote_Note)] = Prefix_MatterNote_Note,
        [typeof(Legacy.MatterParticipatingContact_CaseContact)] = Prefix_MatterParticipatingContact_CaseContact,
        [typeof(Legacy.MatterParticipatingContact_ContactType)] = Prefix_MatterParticipatingContact_ContactType,
        [typeof(Legacy.EventEntry_Docket)] = Prefix_TaskEntry_Docket,
        [typeof(Legacy.EventEntryAssignedToUser_DocketAssignedTo)] = Prefix_TaskEntryAssignedToUser_DocketAssignedTo,
    }.ToImmutableDictionary();

    /// <summary>
    /// A type missing from Prefixes, for example Legacy.Contact_Clients or
    /// Legacy.User_UserNameTable, gets "unknown@" rather than an error, so a missing entry shows up
    /// only in the ids produced.
    /// </summary>
    public static string GetPrefix(Type Input)
        => Prefixes.TryGetValue(Input) ?? "unknown@";

    /// <summary>
    /// A document link is the path of its file: the path as given, blanks around it dropped, and
    /// the file's name, its last segment after a slash or backslash.
    /// </summary>
    protected static (string File_Path, string File_Name) ParseLink(string? Link)
    {
        // A null link becomes "". Splitting "" gives one empty piece, so the result is ("", "").
        var File_Path = Link?.Trim() ?? "";
        // Both slash kinds are separators, so "  docs/case\\memo.pdf " gives
        // ("docs/case\\memo.pdf", "memo.pdf"). A path ending in a slash gives an empty file name.
        return (File_Path, File_Path.Split('\\', '/').Last());
    }
}

/// <summary>
/// Helpers for the parents a record is linked to.
/// </summary>
internal static class ParentExtensions
{
    /// <summary>
    /// The (type, id) pairs whose id is not blank; when none is, one blank pair, so that the record
    /// is still taken once, under no parent.
    /// </summary>
    public static IEnumerable<(string Type, string Id)> AllValidOrBlank(this IEnumerable<(string Type, string Id)> This)
    {
        // ToList reads the input once, so a lazy source is not enumerated twice by the count check
        // and the return.
        var Valid = This.Where(x => x.Id.IsNotBlank()).ToList();
        // For example, [("Client", "12"), ("Referral", " ")] keeps only ("Client", "12"), and
        // [("Client", "")] yields [("", "")].
        return Valid.Count > 0 ? Valid : [("", "")];
    }
}
