namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Unknown7 keeps Done at nine, which it would lose if Unknown7 were removed.
/// </summary>
enum EventEntryPriority
{
    Unknown,
    None,
    Top,
    High,
    Average,
    Soon,
    Low,
    Someday,
    Unknown7,
    Done
}
