/*
 * Gives each kind of record, from cases and clients to priorities and languages, one enum value.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public enum JsonType
{
    /// <summary>
    /// Unknown is zero, the default; values follow declaration order, so inserting a member
    /// renumbers every member after it.
    /// </summary>
    Unknown,
    Case,
    CaseDocument,
    CaseDocumentFolder,
    CaseNote,
    CasePhoto,
    CaseStatus,
    CaseTasks,
    CaseType,
    CaseWorker,
    Client,
    ClientInsurance,
    Contact,
    ContactType,
    Cost,
    CostCode,
    Defendant,
    DefendantInsurance,
    DefendantType,
    DocumentCategory,
    ExpertWitnessType,
    Firm,
    HealthLiens,
    Incident,
    Injury,
    Insurance,
    Language,
    NoteCategory,
    Office,
    PaymentMethod,
    Priority,
    Reminder,
    Team,
    TreatmentCategories,
    VersionDocument,
    YesNoMaybe
}
