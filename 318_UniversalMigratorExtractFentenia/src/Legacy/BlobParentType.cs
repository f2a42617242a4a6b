/*
 * Names kinds of record a blob can belong to, with Unknown as the 0 default.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum BlobParentType
{
    Unknown,
    People,
    File,
    Event,
    Note,
    TimeEntry,
    Communication,
    PhoneCall,
    PhoneMessage,
    Email,
    Document,
    CustomRecords,
    LibraryPage,
    CustomField,
    Firm,
    Expense,
    MobilePref,
    Favorite,
    FenteniaMessage,
    GooglePref,
    DocumentHistory,
    FileType,
    OfficePref,
    Sticky,
    BillingCode,
    UTBMSActivity,
    Reminder,
    SearchQuery,
    Bill,
    Trust,
    GeneralRetainer,
    ARInvoice,
    GLAccountTransaction,
    GLAccount,
    BillAdjustment,
    /// <summary>
    /// Values are implicit and run from Unknown at 0 to BillPayment at 35, so inserting or
    /// reordering members renumbers every later one.
    /// </summary>
    BillPayment
}
